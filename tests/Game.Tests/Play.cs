// Plays the game in the example host's scenes. The stand-in engine is static state, so tests run one at a time.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {

	public static void Load (int level) {
		// Engine state, the PlayOptions Instance field, cleared through reflection, and the flare
		// count are all static. Resetting them keeps one test's values out of the next.
		Engine.Reset();
		typeof(PlayOptions).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		InventoryCtrl.flareCount = 0;
		// Scenes.Build supplies the objects for the requested scene number.
		Engine.builder = Scenes.Build;
		Engine.Load(level);
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	public static void Click (string text) {
		// The click reaches the button with this text during that one frame.
		Engine.click = text;
		Engine.Frame();
	}

	public static void StartInfinite () {
		Click("Play");
		Click("Next");
		Click("Infinite\nMode");
		// The extra frame lets scene 2 start.
		Frames(1);
	}

	public static void ReachGoal () {
		Touch(Tiles().Last());
		// The last tile in addedTiles is the goal; 61 frames cover its 60-frame fade and the
		// laying of the new level.
		Frames(61);
	}

	public static string Text (string name) {
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}

	public static float Volume (string name) {
		return GameObject.Find(name).GetComponent<AudioSource>().volume;
	}

	public static Drawn Shown (string text) {
		return Engine.screen.FirstOrDefault(drawn => drawn.text == text);
	}

	public static void Touch (GameObject obj) {
		// Sends OnTriggerEnter with the player's collider, as if the player walked into obj.
		Engine.Send(obj, "OnTriggerEnter", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>());
	}

	public static List<GameObject> Tiles () {
		return GameObject.Find("Container").GetComponent<ObjectContainers>().addedTiles;
	}
}
