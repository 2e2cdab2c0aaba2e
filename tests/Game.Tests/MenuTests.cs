/*
 * Checks the main menu in scene 0. Play leads through two instruction screens to Adventure, which
 * loads scene 1, or to Infinite, which loads scene 2. The intro plays the song and loads scene 1
 * on Skip or when the song ends. Credits return to the menu, and the studio link opens only while
 * urlOn is set.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void PlayLeadsThroughTheInstructionsToAdventureOrInfiniteMode () {
		Play.Load(0);
		// With movie off, Adventure loads scene 1 at once instead of playing the intro.
		GameObject.Find("Menu").GetComponent<GUImenu>().movie = false;
		Play.Frames(1);
		Play.Click("Play");
		Assert.NotNull(Play.Shown("instructions-1"));
		// Menu on the first instruction screen returns to the main menu, which shows Credits.
		Play.Click("Menu");
		Assert.NotNull(Play.Shown("Credits"));
		Play.Click("Play");
		Play.Click("Next");
		Assert.NotNull(Play.Shown("instructions-2"));
		Assert.NotNull(Play.Shown("Infinite\nMode"));
		Play.Click("Adventure\nMode");
		Assert.Equal(1, Engine.level);
		Play.Load(0);
		Play.Frames(1);
		Play.StartInfinite();
		Assert.Equal(2, Engine.level);
	}

	[Fact]
	public void IntroFadesInWithTheSongAndLoadsAdventureOnSkipOrWhenTheSongEnds () {
		for (int skip = 0; skip < 2; skip++) {
			Play.Load(0);
			Play.Frames(1);
			Play.Click("Play");
			Play.Click("Next");
			Engine.sounds.Clear();
			Play.Click("Adventure\nMode");
			Assert.Contains("menu-song", Engine.sounds);
			// Fifty frames in, the intro image is half faded in. At 351 frames scene 1 is still
			// not loaded; it loads on Skip or within 60 more frames.
			Play.Frames(50);
			Assert.InRange(Play.Shown("intro").color.a, 0.4f, 0.6f);
			Play.Frames(300);
			Assert.Equal(0, Engine.level);
			if (skip == 1)
				Play.Click("Skip");
			else
				Play.Frames(60);
			Assert.Equal(1, Engine.level);
		}
	}

	[Fact]
	public void CreditsComeBackAndTheLinkOpensOnlyWhenUrlOn () {
		Play.Load(0);
		Play.Frames(1);
		Play.Click("Credits");
		Assert.NotNull(Play.Shown("Casey Lindqvist"));
		Play.Click("Menu");
		Assert.NotNull(Play.Shown("Play"));
		Play.Click("studio-link");
		Assert.Equal("http://studio-blog.example/", Engine.opened);
		// Cleared so the next click can show that nothing opens with urlOn off.
		Engine.opened = null;
		GameObject.Find("Menu").GetComponent<GUImenu>().urlOn = false;
		Play.Click("studio-link");
		Assert.Null(Engine.opened);
	}
}
