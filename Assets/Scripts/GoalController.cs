/*
 * When the player enters this trigger, fades the FadingObjects by raising their material _Cutoff
 * in 20 steps of 0.05 s. It then rebuilds the level through the LevelController on
 * "LevelGenerator" and raises the score, storing it under the "Score" PlayerPrefs key when it
 * beats the saved best.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoalController : MonoBehaviour {

	public GameObject[] FadingObjects;
	LevelController Generator;
	float cutoff;

	// Use this for initialization
	void Start () 
	{
		Generator = GameObject.Find("LevelGenerator").GetComponent<LevelController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			StartCoroutine(Fade());
		}
	}

	IEnumerator Fade()
	{
		for(int i=0; i < 20; i++)
		{
			foreach(GameObject obj in FadingObjects)
			{
				// cutoff is one field raised once per object per step, so with N objects it climbs
				// 0.025 * N per step; with one object it reaches 0.5 after the 20 steps.
				obj.renderer.material.SetFloat("_Cutoff", cutoff += 0.025f);
			}
			yield return new WaitForSeconds(0.05f);
		}

		Generator.DeleteLevel();
		// setStartPoint must come before AddStart, which places the start tile at startPoint with
		// its height replaced by the generator's relativeFloor.
		Generator.setStartPoint(transform.position);
		Generator.AddStart();
		Generator.GenerateRandomLevel();

		PlayOptions.Get().score++;
		if(PlayOptions.Get().score > PlayerPrefs.GetInt("Score"))
		{
			PlayerPrefs.SetInt("Score", PlayOptions.Get().score);
		}
	}


}
