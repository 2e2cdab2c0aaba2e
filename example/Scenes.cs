// The example host's scenes, built in code as Unity would load them: 0 the main menu, 1 Adventure Mode, 2 Infinite Mode.
// Art and sound are blank placeholders with a name.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Local offsets of the ExitPoint children: forward 9.75 along z, left and right 9.75 along x,
	/// each half a unit off centre.
	/// </summary>
	static readonly Vector3 forwardExit = new Vector3(0.5f, 0, 9.75f);
	static readonly Vector3 leftExit = new Vector3(-9.75f, 0, 0.5f);
	static readonly Vector3 rightExit = new Vector3(9.75f, 0, 0.5f);

	public static void Start () {
		// The builder is set before the first Load, which calls it; Engine.Frame later loads
		// further levels through it too.
		Engine.builder = Build;
		Engine.Load(0);
	}

	public static void Build (int level) {
		GUISkin skin = new GUISkin();
		// Level 0 is the menu alone; every other index builds the same game scene, with the depth
		// meter on only for 2.
		if (level == 0) {
			GUImenu menu = new GameObject("Menu").AddComponent<GUImenu>();
			menu.movie = menu.urlOn = true;
			menu.urlButtonT = Art("studio-link");
			menu.intructionsT = new[] { Art("instructions-1"), Art("instructions-2") };
			menu.movT = Art("intro");
			menu.movAudioEn = Clip("intro-en", 8);
			menu.hiscore = new GameObject("Highscore").AddComponent<GUIText>();
			menu.song = Sound("MenuSong", Clip("menu-song", 8));
			menu.song.Play();
			menu.myskin = skin;
			return;
		}

		ObjectContainers container = new GameObject("Container").AddComponent<ObjectContainers>();
		// The Ram variants carry a second exit: forward tiles also lead left, side tiles also lead
		// forward.
		container.startTile = Tile("Start", forwardExit, null);
		container.Forwards = new[] { Tile("Forward", forwardExit, null) };
		container.ForwardsRam = new[] { Tile("ForwardRam", forwardExit, leftExit) };
		container.Lefts = new[] { Tile("Left", leftExit, null) };
		container.LeftsRam = new[] { Tile("LeftRam", leftExit, forwardExit) };
		container.Rights = new[] { Tile("Right", rightExit, null) };
		container.RightsRam = new[] { Tile("RightRam", rightExit, forwardExit) };
		GameObject meta = new GameObject("Meta");
		// The Portal is both a child of Meta and GoalController's fading object; once Meta is a
		// prefab, Instantiate remaps that reference to the clone's own Portal.
		meta.AddComponent<GoalController>().FadingObjects = new[] { Engine.Child(meta, "Portal", Vector3.zero) };
		meta.transform.FindChild("Portal").gameObject.AddComponent<Renderer>();
		container.Meta = Engine.Prefab(meta);
		new GameObject("LevelGenerator").AddComponent<LevelController>();

		// Tagged so the touch command finds its collider; its Rigidbody is not kinematic, so it
		// falls from y 1 starting with the first frame.
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();

		GameObject gui = new GameObject("GUI");
		GUIplay play = gui.AddComponent<GUIplay>();
		play.deepMeterOn = level == 2;
		play.scoreUI = new GameObject("Deepness").AddComponent<GUIText>();
		play.fadeT = Art("black");
		play.pauseT = Art("pause-back");
		play.myskin = skin;
		// Lengths are seconds of engine time and set how long a source counts as playing: 600 s of
		// music lasts 30000 frames of 0.02 s at time scale 1.
		play.mouseHover = Clip("hover", 0.2f);
		play.mouseClick = Clip("click", 0.2f);
		play.music = Sound("Music", Clip("music", 600));
		play.ambient = Sound("Ambient", Clip("cave-ambient", 600));
		// Has no clip, so it never counts as playing.
		play.menusfsx = Sound("MenuSfx", null);
		play.music.Play();
		play.ambient.Play();
		gui.AddComponent<GUIplayer>().flareT = Art("flare");
		gui.AddComponent<AchievemetSystem>();

		GameObject fake = new GameObject("FakeFloor");
		fake.transform.position = new Vector3(0, 0, 10);
		fake.AddComponent<fakeCtrl>();
		fake.AddComponent<Animator>();
		// Dust starts without emitting and Sparks with it, so only Petardo lists as emitting; the
		// Animator is enabled by default, so FakeFloor lists as animating.
		Engine.Child(fake, "Dust", Vector3.zero).AddComponent<ParticleEmitter>();

		GameObject petardo = new GameObject("Petardo");
		petardo.transform.position = new Vector3(0, 1, 5);
		petardo.AddComponent<petardoCtrl>();
		petardo.AddComponent<Light>().intensity = 2;
		Engine.Child(petardo, "Sparks", Vector3.zero).AddComponent<ParticleEmitter>().emit = true;

		GameObject vengala = new GameObject("Vengala");
		vengala.transform.position = new Vector3(0, 1, 2);
		vengala.AddComponent<vengalaCtrl>();
	}

	static GameObject Tile (string name, Vector3 exit, Vector3? exit2) {
		GameObject tile = new GameObject(name);
		Engine.Child(tile, "ExitPoint", exit);
		if (exit2 != null)
			Engine.Child(tile, "ExitPoint2", exit2.Value);
		// Prefab takes the tile and its exit children out of the scene, so only clones take part
		// in play.
		return Engine.Prefab(tile);
	}

	static Texture2D Art (string name) {
		return new Texture2D { name = name };
	}

	static AudioClip Clip (string name, float length) {
		return new AudioClip { name = name, length = length };
	}

	static AudioSource Sound (string name, AudioClip clip) {
		AudioSource source = new GameObject(name).AddComponent<AudioSource>();
		source.clip = clip;
		return source;
	}
}
