/*
 * Runs the title screen as one immediate-mode state machine: the private index picks which screen
 * OnGUI draws each frame, and button clicks change it. The main menu leads to two instruction
 * pages, to options (music volume shared through PlayOptions) and to credits. Adventure mode loads
 * scene 1 at once, or, when movie is set, starts PlayMovie, which fades movT in while the song
 * plays; the overlay then loads scene 1 when the song ends or Skip is pressed. Infinite mode loads
 * scene 2.
 */
using UnityEngine;
using System.Collections;

public class GUImenu : MonoBehaviour {

	public bool movie;
	public bool urlOn;
	public Texture2D urlButtonT;
	public Texture2D[] intructionsT;
	public Texture2D movT;
	public AudioClip movAudioEn;
	public GUIText hiscore;
	public AudioSource song;
	public GUISkin myskin;
	/// <summary>
	/// Current screen: 0 main menu, 1 options, 2 credits, 3 adventure start, 4 and 5 instruction
	/// pages, 6 infinite start; 7 is set while the movie plays and matches no case, so only the
	/// overlay is drawn.
	/// </summary>
	private int index;
	
	private float fs_label;
	private float fs_button;
	private bool moviePlay;
	/// <summary>
	/// Tint of the movie overlay; it starts clear and PlayMovie raises it toward white.
	/// </summary>
	private Color movieColor;

	void Start () {
		movieColor = Color.clear;
		// Sizes scale with screen height against a 540-pixel reference, e.g. 60/540 × 1080 = 120
		// pixels on a 1080-pixel-high screen.
		fs_button = 60f/540f * Screen.height;
		fs_label = 28f/540f * Screen.height;
		song.volume = PlayOptions.Get().music;
		// Resets the shared score each time the menu scene starts.
		PlayOptions.Get().score = 0;
	}

	void Update () {
		// The label keeps its scene text until a positive saved score exists.
		if (PlayerPrefs.GetInt("Score") > 0) 
		{
			hiscore.text = "Highscore: "+PlayerPrefs.GetInt("Score");
		}
	}

	void OnGUI () {
		GUI.skin = myskin;
		GUI.color = Color.white;
		
		if (urlOn)
			if (GUI.Button(new Rect(Screen.width*0.9f,Screen.height*0.83f,Screen.width*0.09f,Screen.height*0.16f), urlButtonT)) 
				Application.OpenURL("http://studio-blog.example/");
		
		switch (index) {
			case 0:
				// Recomputed on a 640 reference each frame the main menu shows; the Skip button's
				// height later reads this value.
				fs_button = 50f/640f * Screen.height;
				myskin.button.fontSize = (int) fs_button;
				
				GUILayout.BeginArea(new Rect(Screen.width*0.2f,Screen.height*0.5f,Screen.width*0.6f,Screen.height*0.45f));
				GUILayout.BeginVertical();
				if (GUILayout.Button("Play")) 
				{
					index = 4;
				}
				if (GUILayout.Button(new GUIContent("Options","3"))) 
				{
					index = 1;
				}
				if (GUILayout.Button(new GUIContent("Credits", "0"))) 
				{
					index = 2;
				}
				GUILayout.EndVertical();
				GUILayout.EndArea();
			break;

			case 1:
				myskin.label.alignment = TextAnchor.MiddleCenter;
				
				GUILayout.BeginArea(new Rect(Screen.width*0.35f,Screen.height*0.5f,Screen.width*0.3f,Screen.height*0.45f));
				GUILayout.BeginVertical();//Lo nuevo que se añade se pone en la pantalla de una forma específica

				GUILayout.Label("music");
				// Writes the slider value to the live audio source and the shared options in one
				// expression; Save runs only when leaving through Menu.
				song.volume = PlayOptions.Get().music = GUILayout.HorizontalSlider(song.volume, 0.0f, 1.0f); //esto es el control del volumen
				
				GUILayout.EndVertical();//Esto es para cerrar lo de Vertical
				GUILayout.EndArea();//Esto es para cerrar Area
				
				if(GUI.Button(new Rect(Screen.width/3f, Screen.height*0.8f, Screen.width/3f, Screen.height*0.1f), new GUIContent("Menu", "0")))
				{
					PlayOptions.Get().Save();
					index = 0;
				}
			break;
			
			case 2:
				myskin.label.fontSize = (int) fs_label;
				GUILayout.BeginArea(new Rect(Screen.width*0.05f,Screen.height*0.45f,Screen.width*0.9f,Screen.height*0.45f));
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				GUILayout.Label("Art:");
				GUILayout.Label("Jordan Vale");
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
				GUILayout.Label("Music:");
				GUILayout.Label("Bluefield Audio");
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
				GUILayout.Label("Programming:");
				GUILayout.Label("Casey Lindqvist");
				GUILayout.Label("Robin Harte");
				GUILayout.Label("Dana");
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
				if(GUI.Button(new Rect(Screen.width/3f, Screen.height*0.8f, Screen.width/3f, Screen.height*0.1f), "Menu"))
				{
					index = 0;
				}
			break;
			
			case 3:
				if(movie)
				{
					// Index moves to 7 before the coroutine starts, so this case runs once and
					// PlayMovie is not started again on the next OnGUI call.
					index = 7;
					StartCoroutine(PlayMovie());
				}
				else
					Application.LoadLevel(1);
			break;
			
			case 4:
				// intructionsT needs at least two textures: element 0 here, element 1 on the next
				// page.
				GUI.DrawTexture(new Rect(Screen.width*0.21f, Screen.height*0.04f, Screen.width*0.6f, Screen.height*0.825f), intructionsT[0]);

				GUILayout.BeginArea(new Rect(Screen.width*0.2f,Screen.height*0.8f,Screen.width*0.6f,Screen.height*0.1f));
				GUILayout.BeginHorizontal();
				if (GUILayout.Button("Menu")) 
				{
					index = 0;
				}
				if (GUILayout.Button("Next")) 
				{
					index = 5;
				}
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
			break;
			
			case 5:
				myskin.button.fontSize = (int) (32f/540f * Screen.height);

				if(GUI.Button(new Rect(5, 5, Screen.width*0.2f, Screen.height*0.1f), "Menu"))
				{
					index = 0;
				}

				GUI.DrawTexture(new Rect(Screen.width*0.21f, Screen.height*0.1f, Screen.width*0.6f, Screen.height*0.6f), intructionsT[1]);

				GUILayout.BeginArea(new Rect(Screen.width*0.2f,Screen.height*0.75f,Screen.width*0.6f,Screen.height*0.2f));
				GUILayout.BeginHorizontal();
				if (GUILayout.Button("Adventure\nMode")) 
				{
					index = 3;
				}
				if (GUILayout.Button("Infinite\nMode")) 
				{
					index = 6;
				}
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
			break;

			case 6:
				Application.LoadLevel(2);
			break;
		}
		
		// While movie is set the overlay is drawn every frame after the switch, invisible until
		// PlayMovie lifts movieColor from clear.
		if (movie) {
			GUI.color = movieColor;
			GUI.DrawTexture(new Rect(0f,-1f,Screen.width,Screen.height+2), movT);
			if (moviePlay) 
			{
				// After the fade, the end of the song ends the movie the same way Skip does.
				if(!song.isPlaying)
				{
					Application.LoadLevel(1);
				}
				else
				{
					if(GUI.Button(new Rect(Screen.width*0.8f, Screen.height-fs_button, Screen.width*0.2f, fs_button), "Skip"))
					{
						Application.LoadLevel(1);
					}
				}
				GUI.color = Color.white;
			}
		}
	}
	
	/// <summary>
	/// Starts the song, then lerps the overlay over 2 seconds of game time; after 1 second
	/// movieColor is halfway from clear to white. moviePlay turns on the end and Skip checks only
	/// after the loop.
	/// </summary>
	IEnumerator PlayMovie () {
		float time = 2f;
		float elapsedTime = 0f;
		song.Play();
		while(elapsedTime < time)
		{
			movieColor = Color.Lerp(Color.clear,Color.white, elapsedTime/time);
			elapsedTime += Time.deltaTime;
			yield return null;
		}
		moviePlay = true;
	}
	
	public static bool ProBuilt = true;
}
