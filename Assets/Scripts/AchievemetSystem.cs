/*
 * Slides an "Achievement Unlocked" banner down from above the screen and back up whenever one of
 * four public int flags is set to 1. Update checks the flags in a fixed order, copies the matching
 * text into AchievementString, clears the flag and starts MoveDown. The isMovingUp and
 * isMovingDown pair blocks any new banner until the previous one has fully returned. MoveDown and
 * MoveUp change posY and rebuild AchievementWindowRect, which OnGUI draws every frame, so the
 * banner shows only while it is moved onto the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievemetSystem : MonoBehaviour {

	int passedLevelsInfinite;
	int passedLevelsStory;
	public int unseenByOgre;
	public int passedWithoutFlare;
	public int passedWithoutFlareInfinite;
	public int firstlvelspeedtun;
	int posX;
	float posY;
	Rect AchievementWindowRect;
	string AchievementString;
	bool isMovingUp = false;
	bool isMovingDown = false;

	string unseenByOgreString = "No Fat Asses \n \n Clear a level without encountering the Ogre";
	string infiniteLevelsString1 = "Baby Steps \n \n Clear the first level in Infinite Mode";
	string infiniteLevelsString2 = "Going Adventurous \n \n Clear 3 levels in Infinite Mode";
	string infiniteLevelsString3 = "This Is Madness \n \n Clear 5 levels in Infinite Mode";
	string LevelsString1 = "Im Going On An Adventure \n \n Clear the first level in Adventure Mode";
	string LevelsString2 = "Almost There \n \n Clear 3 levels in Adventure Mode";
	string LevelsString3 = "Give Me The Gold \n \n Clear the last level in Adventure Mode";
	string flarelessStringInf = "FINISH HIM, Flareless Victory \n \n Clear an Infinite Mode level without flares";
	string flarelessString = "Wasn't That Hard \n \n Clear an Adventure Mode level without flares";
	string speedRunString = "Quick Feet \n \n Clear level 1 of Adventure Mode in less than 15 seconds";

	// Use this for initialization
	void Start () {
		// Centres a window one third of the screen wide, using integer division: a width of 1200
		// gives 600 - 200 = 400. posY starts at minus a quarter of the height, which is the
		// window's own height, so the banner begins just above the top edge.
		posX = Screen.width / 2 - Screen.width / 3 / 2;
		posY = -Screen.height / 4;
		AchievementWindowRect = new Rect(posX, posY, Screen.width / 3, Screen.height / 4);
	}
	
	// Update is called once per frame
	void Update () {
		// StartCoroutine runs MoveDown up to its first yield before returning, so isMovingDown is
		// already true when the later checks run. At most one flag is handled per frame, and any
		// others stay at 1 until the banner is back up.
		if(unseenByOgre == 1 && !isMovingUp && !isMovingDown)
		{
			StartCoroutine(MoveDown());
			AchievementString = unseenByOgreString;
			unseenByOgre = 0;
		}
		if(passedWithoutFlare == 1 && !isMovingUp && !isMovingDown)
		{
			AchievementString = flarelessString;
			passedWithoutFlare = 0;
			StartCoroutine(MoveDown());
		}
		if(passedWithoutFlareInfinite == 1 && !isMovingUp && !isMovingDown)
		{
			AchievementString = flarelessStringInf;
			passedWithoutFlareInfinite = 0;
			StartCoroutine(MoveDown());
		}
		if(firstlvelspeedtun == 1 && !isMovingUp && !isMovingDown)
		{
			AchievementString = speedRunString;
			firstlvelspeedtun = 0;
			StartCoroutine(MoveDown());
		}
	}

	void OnGUI() 
	{
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.BeginGroup(AchievementWindowRect);
		// Coordinates inside the group are relative to AchievementWindowRect, so the box and label
		// move with posY; the box is only height/6 tall inside a group of height/4.
		GUI.Box(new Rect(0, 0, Screen.width / 3, Screen.height / 6), "Achievement Unlocked");
		GUI.Label(new Rect(0, 10, Screen.width / 3, Screen.height /  6), AchievementString);
		GUI.EndGroup();
	}

	IEnumerator MoveDown()
	{
		isMovingDown = true;
		for(int i = 0; i < 135; i++)
		{
			// 135 steps of height/4/135 add up to exactly the window height, taking posY from
			// -height/4 to 0. Each step waits at least 0.01 s and at least one frame.
			posY += Screen.height / 4f / 135;
			AchievementWindowRect = new Rect(posX, posY, Screen.width / 3, Screen.height / 4);
			yield return new WaitForSeconds(0.01f);
		}

		yield return new WaitForSeconds(3f);

		// MoveUp sets isMovingUp before its first yield, so the two busy flags are never both
		// false between the slides.
		isMovingDown = false;
		StartCoroutine(MoveUp());
	}

	IEnumerator MoveUp()
	{
		isMovingUp = true;
		for(int i = 0; i < 135; i++)
		{
			posY -= Screen.height / 4f / 135;
			AchievementWindowRect = new Rect(posX, posY, Screen.width / 3, Screen.height / 4);
			yield return new WaitForSeconds(0.01f);
		}
		isMovingUp = false;
	}
}
