/*
 * Checks what the HUD shows. At level start, the black overlay fades out while the player body
 * stays kinematic. One flare icon is drawn for each flare held. In infinite mode, the deepness
 * counter counts goals reached, and the highscore is saved under "Score".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests {

	[Fact]
	public void LevelStartFadesFromBlackWhileThePlayerIsHeld () {
		Play.Load(2);
		// After one frame the scene has started, and the overlay is fully opaque black.
		Play.Frames(1);
		Rigidbody body = GameObject.Find("Player").rigidbody;
		Assert.Equal(Color.black, Play.Shown("black").color);
		Assert.True(body.isKinematic);
		// After 101 frames the alpha sits between 0.2 and 0.5; 51 more frames end the fade, remove
		// the overlay and release the player.
		Play.Frames(100);
		Assert.InRange(Play.Shown("black").color.a, 0.2f, 0.5f);
		Assert.True(body.isKinematic);
		Play.Frames(51);
		Assert.Null(Play.Shown("black"));
		Assert.False(body.isKinematic);
	}

	[Fact]
	public void OneFlareIconPerFlareHeld () {
		Play.Load(2);
		InventoryCtrl.flareCount = 3;
		Play.Frames(1);
		Assert.Equal(3, Engine.screen.Count(drawn => drawn.text == "flare"));
	}

	[Fact]
	public void DeepnessCountsGoalsAndTheMenuShowsTheHighscore () {
		Play.Load(0);
		Play.Frames(1);
		// The highscore text is empty before any infinite run.
		Assert.Equal("", Play.Text("Highscore"));
		Play.StartInfinite();
		Play.ReachGoal();
		Play.ReachGoal();
		Assert.Equal("Deepness: 2", Play.Text("Deepness"));
		// Escape and a frame open the pause menu, whose Menu button returns to the main menu,
		// which then shows the highscore of 2.
		Engine.keys.Add("Escape");
		Play.Frames(1);
		Play.Click("Menu");
		Play.Frames(1);
		Assert.Equal("Highscore: 2", Play.Text("Highscore"));
		Play.StartInfinite();
		Assert.Equal("Deepness: 0", Play.Text("Deepness"));
		// A later run of 1 leaves the saved Score at 2, so only a higher deepness replaces it.
		Play.ReachGoal();
		Assert.Equal("Deepness: 1", Play.Text("Deepness"));
		Assert.Equal(2, PlayerPrefs.GetInt("Score"));
	}
}
