/*
 * Runs the in-game overlay: a 3-second fade from black at scene start, an Escape-toggled pause
 * menu, per-frame volume syncing with PlayOptions and a hover sound. Start finds the Player-tagged
 * object and launches Fade, which holds the player's rigidbody kinematic until the fade ends.
 * Update applies volumes and flips pause with Time.timeScale; OnGUI draws the pause screen and
 * copies GUI.tooltip into tooltip, which LateUpdate compares with the last frame's value.
 */
using UnityEngine;
using System.Collections;

public class GUIplay : MonoBehaviour {

	public bool deepMeterOn;
	public GUIText scoreUI;
	public Texture2D fadeT;
	public Texture2D pauseT;
	public GUISkin myskin;
	public AudioClip mouseHover;
	public AudioClip mouseClick;
	public AudioSource ambient;
	public AudioSource music;
	public AudioSource menusfsx;
	
	private bool fade, pause;
	private int index;
	/// <summary>
	/// Holds the id string ("0" to "3") of the hovered pause button, taken from its GUIContent.
	/// </summary>
	private string tooltip = string.Empty;
	private string lastTool = string.Empty;
	private bool hoverOn;
	private Color fadeColor;
	private GameObject player;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		pause = false;
		index = 0;
		StartCoroutine(Fade());
	}

	void Update () {
		if(pause)
		{
			// Muted while paused and restored from PlayOptions every frame otherwise, so slider
			// changes take effect on unpause.
			music.volume = ambient.volume = 0.0f;
		}
		else
		{
			music.volume = PlayOptions.Get().music;
			ambient.volume = PlayOptions.Get().ambient;
		}
		
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			// Each toggle returns to the pause menu's first page.
			index = 0;
			pause = !pause;
			if(pause)
			{
				Time.timeScale = 0.0f;
			}
			else
			{
				Time.timeScale = 1.0f;
			}
		}
	}
	
	void OnGUI () {
		GUI.skin = myskin;
		
		// Scales with width using integer math: 20 × 1080 / 540 = 40 on a 1080-wide screen.
		myskin.label.fontSize = 20*Screen.width/540;
		myskin.label.alignment = TextAnchor.MiddleCenter;
		myskin.button.fontSize = 20*Screen.width/540;
		
		if (fade) 
		{
			GUI.color = fadeColor;
			GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height), fadeT);
		}
		
		GUI.color = Color.white;
		if(pause)
		{
			GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height), pauseT);
			
			GUILayout.BeginArea(new Rect(Screen.width*0.01f,Screen.height*0.1f,Screen.width*0.25f,Screen.height*0.7f));
			GUILayout.BeginVertical();
			switch (index) {
				case 0:
					if (GUILayout.Button(new GUIContent("Unpause", "0"))) 
					{
						menusfsx.PlayOneShot(mouseClick);
						pause = false;
						Time.timeScale = 1.0f;
					}
					if (GUILayout.Button(new GUIContent("Options", "1"))) 
					{
						menusfsx.PlayOneShot(mouseClick);
						index = 1;
					}
					if (GUILayout.Button(new GUIContent("Menu", "2"))) 
					{
						menusfsx.PlayOneShot(mouseClick);
						// timeScale is reset before loading because it persists across scene
						// loads.
						Time.timeScale = 1.0f;
						Application.LoadLevel(0);
					}
					break;
				case 1:
					GUILayout.Label("Sound Effects");
					// Slider values go into PlayOptions here but are not saved by this script.
					PlayOptions.Get().sound = GUILayout.HorizontalSlider(PlayOptions.Get().sound, 0.0f, 1.0f, GUILayout.MaxWidth (300f));
					GUILayout.Label("Ambient Sounds");
					PlayOptions.Get().ambient = GUILayout.HorizontalSlider(PlayOptions.Get().ambient, 0.0f, 1.0f, GUILayout.MaxWidth (300f));
					if (GUILayout.Button(new GUIContent("Back", "3"))) 
					{
						menusfsx.PlayOneShot(mouseClick);
						index = 0;
					}
				break;
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
			tooltip = GUI.tooltip;
		}
	}
	
	void LateUpdate (){
		if (deepMeterOn) 
		{
			scoreUI.text = "Deepness: " + PlayOptions.Get().score;
		}
		
		// The hover clip plays on the frame the tooltip changes to a non-empty id; hoverOn clears
		// on the next unchanged frame, and leaving a button (empty tooltip) is silent.
		if (tooltip != lastTool) {
			if (!hoverOn && tooltip != string.Empty) {
				hoverOn = true;
				menusfsx.PlayOneShot(mouseHover, 0.35f);
			}
		}
		else
			hoverOn = false;
		
		lastTool = tooltip;
	}
	
	IEnumerator Fade () {
		player.rigidbody.isKinematic = true;
		fade = true;
		float time = 3f;
		float elapsedTime = 0f;
		// Progress uses Time.deltaTime, which is zero while paused, so pausing during the fade
		// holds it.
		while(elapsedTime < time)
		{
			fadeColor = Color.Lerp(Color.black, Color.clear, elapsedTime/time);
			elapsedTime += Time.deltaTime;
			yield return null;
		}
		fade = false;
		player.rigidbody.isKinematic = false;
	}
}
