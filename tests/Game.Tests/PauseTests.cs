/*
 * Checks the pause menu in scene 2. Escape stops time and mutes music and ambient, and a second
 * Escape restores them. The pause Options sliders write PlayOptions, and Unpause and Menu both set
 * time running again. Buttons play a click, and a pointer moving onto a tooltip button plays
 * hover.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests {

	[Fact]
	public void EscapePausesAndMutesThenRestores () {
		Play.Load(2);
		Play.Frames(1);
		Engine.keys.Add("Escape");
		Play.Frames(2);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Play.Volume("Music"));
		Assert.Equal(0, Play.Volume("Ambient"));
		Assert.NotNull(Play.Shown("Unpause"));
		Engine.keys.Add("Escape");
		Play.Frames(2);
		Assert.Equal(1, Time.timeScale);
		// Music returns to its 0.5 default.
		Assert.Equal(0.5f, Play.Volume("Music"));
		Assert.Null(Play.Shown("Unpause"));
	}

	[Fact]
	public void PauseOptionsWritePlayOptionsAndMenuRunsTimeAgainWithAClickEach () {
		Play.Load(2);
		Play.Frames(1);
		Engine.keys.Add("Escape");
		Play.Frames(1);
		Play.Click("Options");
		Engine.slide = "Sound Effects";
		Engine.slideValue = 0.2f;
		Play.Frames(1);
		Engine.slide = "Ambient Sounds";
		Engine.slideValue = 0.9f;
		Play.Frames(1);
		Assert.Equal(0.2f, PlayOptions.Get().sound);
		Assert.Equal(0.9f, PlayOptions.Get().ambient);
		Play.Click("Back");
		Play.Click("Unpause");
		Assert.Equal(1, Time.timeScale);
		Engine.keys.Add("Escape");
		Play.Frames(1);
		Play.Click("Menu");
		Assert.Equal(0, Engine.level);
		Assert.Equal(1, Time.timeScale);
		// Options, Back, Unpause and Menu each play one click, four in all.
		Assert.Equal(4, Engine.sounds.Count(sound => sound == "click"));
	}

	[Fact]
	public void PointerOntoATooltipButtonPlaysTheHoverClipOnce () {
		Play.Load(2);
		Play.Frames(1);
		Engine.keys.Add("Escape");
		Play.Frames(1);
		Engine.sounds.Clear();
		Engine.hover = "Options";
		// Five frames of hovering still play hover only once.
		Play.Frames(5);
		Assert.Equal(new[] { "hover" }, Engine.sounds);
	}
}
