/*
 * Checks objects in scene 2. Achievements slide down, hold three seconds and slide up, one at a
 * time. The fake floor starts its animation and dust once when touched, then falls and is removed.
 * Petardo is removed after eight seconds, below -15, or after its hit sequence. Vengala is removed
 * on its Destroy message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ObjectTests {

	[Fact]
	public void AchievementSlidesDownHoldsThreeSecondsAndSlidesUpOneAtATime () {
		Play.Load(2);
		Play.Frames(1);
		AchievemetSystem achievements = GameObject.Find("GUI").GetComponent<AchievemetSystem>();
		// Both counters at 1 unlock two achievements, which are shown one after the other with a
		// blank gap between them.
		achievements.unseenByOgre = 1;
		achievements.passedWithoutFlare = 1;
		List<string> shown = new List<string>();
		int down = 0;
		for (int i = 0; i < 900; i++) {
			Play.Frames(1);
			Drawn box = Play.Shown("Achievement Unlocked");
			// The box counts as down when its rect y is 0. 150 to 155 down frames per achievement
			// is about three seconds at 50 frames a second.
			if (box != null && box.rect.Value.y == 0)
				down++;
			// The achievement's text is the item drawn right after the box, and its first five
			// characters identify it.
			string text = box == null ? "" : Engine.screen[Engine.screen.IndexOf(box) + 1].text.Substring(0, 5);
			if (shown.Count == 0 || shown[shown.Count - 1] != text)
				shown.Add(text);
		}
		Assert.Equal(new[] { "", "No Fa", "", "Wasn'", "" }, shown);
		Assert.InRange(down, 2 * 150, 2 * 155);
	}

	[Fact]
	public void AchievementSlidesAllTheWayDownOnAScreenOf720 () {
		// At a height of 720 the box must still reach y 0; the finally restores 540, the height
		// the other tests use.
		Screen.height = 720;
		try {
			Play.Load(2);
			Play.Frames(1);
			GameObject.Find("GUI").GetComponent<AchievemetSystem>().unseenByOgre = 1;
			float lowest = float.MinValue;
			for (int i = 0; i < 200; i++) {
				Play.Frames(1);
				Drawn box = Play.Shown("Achievement Unlocked");
				if (box != null)
					lowest = Math.Max(lowest, box.rect.Value.y);
			}
			Assert.Equal(0, lowest, 2);
		} finally {
			Screen.height = 540;
		}
	}

	[Fact]
	public void FakeFloorStartsOnceThenFallsAndGoesBelowMinus15 () {
		Play.Load(2);
		Play.Frames(1);
		GameObject fake = GameObject.Find("FakeFloor");
		ParticleEmitter dust = fake.GetComponentInChildren<ParticleEmitter>();
		Assert.False(fake.GetComponent<Animator>().enabled);
		Play.Touch(fake);
		Assert.True(fake.GetComponent<Animator>().enabled);
		Assert.True(dust.emit);
		dust.emit = false;
		// A second touch after the dust was turned off leaves it off, so the start happens only
		// once.
		Play.Touch(fake);
		Assert.False(dust.emit);
		Engine.Send(fake, "AnimatorOff", null);
		Assert.False(fake.GetComponent<Animator>().enabled);
		Play.Frames(80);
		Assert.InRange(fake.transform.position.y, -15, -5);
		Play.Frames(20);
		Assert.DoesNotContain(fake, Engine.scene);
	}

	[Fact]
	public void FirecrackerGoesAfterEightSecondsOrBelowMinus15 () {
		Play.Load(2);
		// Eight seconds at 50 frames a second is 400 frames, so Petardo is present after 399
		// frames and gone after 401.
		Play.Frames(399);
		GameObject petardo = GameObject.Find("Petardo");
		Assert.NotNull(petardo);
		Play.Frames(2);
		Assert.DoesNotContain(petardo, Engine.scene);
		Play.Load(2);
		Play.Frames(1);
		petardo = GameObject.Find("Petardo");
		// Below -15 it is removed within one frame.
		petardo.transform.position = new Vector3(0, -16, 0);
		Play.Frames(1);
		Assert.DoesNotContain(petardo, Engine.scene);
	}

	[Fact]
	public void FirecrackerHitStopsItsSparksAfterTwoSecondsAndFadesItsLightOverOne () {
		Play.Load(2);
		Play.Frames(1);
		GameObject petardo = GameObject.Find("Petardo");
		ParticleEmitter sparks = petardo.GetComponentInChildren<ParticleEmitter>();
		// After a hit, sparks and intensity 2 hold for about 100 frames, two seconds. Then the
		// sparks stop and the light fades over about 50 frames, near 1 halfway, before Petardo is
		// removed.
		Engine.Send(petardo, "OnCollisionEnter", null);
		Play.Frames(99);
		Assert.True(sparks.emit);
		Assert.Equal(2, petardo.light.intensity);
		Play.Frames(26);
		Assert.False(sparks.emit);
		Assert.InRange(petardo.light.intensity, 0.8f, 1.2f);
		Play.Frames(26);
		Assert.DoesNotContain(petardo, Engine.scene);
	}

	[Fact]
	public void FlareDestroyEventRemovesIt () {
		Play.Load(2);
		Play.Frames(1);
		GameObject vengala = GameObject.Find("Vengala");
		Engine.Send(vengala, "Destroy", null);
		Play.Frames(1);
		Assert.DoesNotContain(vengala, Engine.scene);
	}
}
