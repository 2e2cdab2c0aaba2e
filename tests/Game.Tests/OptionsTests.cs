/*
 * Checks volumes. Sound, music and ambient start at 0.5. The menu's music slider changes the menu
 * song, is saved under "music" and sets the level's Music source. Values saved in PlayerPrefs are
 * loaded on the first frame.
 */
using UnityEngine;
using Xunit;

public class OptionsTests {

	[Fact]
	public void VolumesAreHalfEachThenMenuSliderSavesMusicTheGamePlays () {
		Play.Load(0);
		Play.Frames(1);
		Assert.Equal(new[] { 0.5f, 0.5f, 0.5f }, new[] { PlayOptions.Get().sound, PlayOptions.Get().music, PlayOptions.Get().ambient });
		Assert.Equal(0.5f, Play.Volume("MenuSong"));
		Play.Click("Options");
		// Engine.slide names the slider to move, and slideValue is the value applied on the next
		// frame.
		Engine.slide = "music";
		Engine.slideValue = 0.8f;
		Play.Frames(1);
		Assert.Equal(0.8f, Play.Volume("MenuSong"));
		Play.Click("Menu");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("music"));
		Play.StartInfinite();
		Assert.Equal(2, Engine.level);
		Assert.Equal(0.8f, Play.Volume("Music"));
		// Ambient keeps its 0.5 default because only music was changed.
		Assert.Equal(0.5f, Play.Volume("Ambient"));
	}

	[Fact]
	public void SavedVolumesLoad () {
		Play.Load(2);
		// Saved after Load but before the first frame, these are the values PlayOptions loads.
		PlayerPrefs.SetFloat("sound", 0.3f);
		PlayerPrefs.SetFloat("music", 0.2f);
		PlayerPrefs.SetFloat("ambient", 0.7f);
		Play.Frames(1);
		Assert.Equal(0.3f, PlayOptions.Get().sound);
		Assert.Equal(0.2f, Play.Volume("Music"));
		Assert.Equal(0.7f, Play.Volume("Ambient"));
	}
}
