/*
 * Checks the level laid in scene 2: a Start tile at the origin, eight main-path tiles to a Meta
 * goal, a side branch after each ram tile, spacing and joins between tiles, drops where tiles
 * crowd, limits on turns, and the move to a new level once the goal is reached. Level loads the
 * scene with a chosen RamPercentage and returns ObjectContainers.addedTiles in laying order. Run
 * walks that list recursively. Random rules are checked over repeated loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests {

	[Fact]
	public void SceneStartLaysStartTileEightTilesAndGoal () {
		Play.Load(2);
		Play.Frames(1);
		List<GameObject> tiles = Play.Tiles();
		Assert.Equal("Start(Clone)", tiles[0].name);
		Assert.Equal(Vector3.zero, tiles[0].transform.position);
		int count;
		// Run from index 1 skips the Start tile and must end exactly at the list's end, so every
		// tile lies on the main path or one of its branches.
		Assert.Equal(tiles.Count, Run(tiles, 1, out count));
		Assert.Equal(8, count);
		Assert.All(tiles, tile => Assert.Contains(tile, Engine.scene));
	}

	[Fact]
	public void ReachingGoalFadesItThenLaysNewLevelFiveLower () {
		List<GameObject> old = Level(0);
		GameObject goal = old.Last();
		Material portal = goal.transform.FindChild("Portal").gameObject.renderer.material;
		// 30 frames after the touch, the portal's _Cutoff is between 0.1 and 0.4 and the old tiles
		// remain; after 60 frames they are gone and a new level starts five below the goal.
		Play.Touch(goal);
		Play.Frames(30);
		Assert.InRange(portal.GetFloat("_Cutoff"), 0.1f, 0.4f);
		Assert.All(old, tile => Assert.Contains(tile, Engine.scene));
		Play.Frames(30);
		Assert.All(old, tile => Assert.DoesNotContain(tile, Engine.scene));
		Assert.Equal(goal.transform.position, GameCtrl.respawnPos);
		List<GameObject> tiles = Play.Tiles();
		Assert.Equal("Start(Clone)", tiles[0].name);
		Assert.Equal(goal.transform.position + new Vector3(0, -5, 0), tiles[0].transform.position);
		Assert.Equal("Meta(Clone)", tiles.Last().name);
		// Every new tile lies at or below that new floor.
		Assert.All(tiles, tile => Assert.True(tile.transform.position.y <= goal.transform.position.y - 5));
	}

	[Fact]
	public void NoMoreThanTwoTurnsTheSameWayRunning () {
		for (int i = 0; i < 300; i++) {
			// Only the first letter of each tile name is kept, L or R for the Left and Right
			// kinds, so "LLL" would be three left turns in a row.
			string turns = string.Concat(Level(0).Select(tile => tile.name[0]).Where(kind => kind == 'L' || kind == 'R'));
			Assert.DoesNotContain("LLL", turns);
			Assert.DoesNotContain("RRR", turns);
		}
	}

	[Fact]
	public void EachTileStands19Point5AlongTheHeadingJoinedAtItsPredecessorsExit () {
		for (int level = 0; level < 10; level++) {
			List<GameObject> tiles = Level(0);
			for (int i = 1; i < tiles.Count; i++) {
				Vector3 at = tiles[i].transform.position, from = tiles[i - 1].transform.position;
				Vector3 exit = tiles[i - 1].transform.FindChild("ExitPoint").position;
				// The heading is the axis with the larger offset. Along it the gap is 19.5, and on
				// the other axis the tile lines up with its predecessor's ExitPoint.
				bool alongZ = Math.Abs(at.z - from.z) > Math.Abs(at.x - from.x);
				Assert.Equal(19.5f, Math.Abs(alongZ ? at.z - from.z : at.x - from.x), 3);
				Assert.Equal(alongZ ? exit.x : exit.z, alongZ ? at.x : at.z, 3);
			}
		}
	}

	[Fact]
	public void TileWithin17OfAnotherGoesFiveLower () {
		Play.Load(2);
		GameObject.Find("LevelGenerator").GetComponent<LevelController>().RamPercentage = 0;
		GameObject block = new GameObject("Block");
		block.transform.position = new Vector3(0, 0, 19.5f);
		// Appended before the first frame, the Block counts as an earlier tile for the closeness
		// rule, and the first laid tile, tiles[2], must drop to -5.
		Play.Tiles().Add(block);
		Play.Frames(1);
		List<GameObject> tiles = Play.Tiles();
		Assert.Equal(-5, tiles[2].transform.position.y);
		for (int i = 2; i < tiles.Count; i++) {
			Vector3 at = tiles[i].transform.position;
			float floor = tiles[i - 1].transform.position.y;
			// The tile is placed at the previous floor and measured against every earlier tile.
			// For example, 19.5 away it keeps the floor, while 10 away it must sit 5 lower.
			bool close = tiles.Take(i).Any(tile => Vector3.Distance(new Vector3(at.x, floor, at.z), tile.transform.position) <= 17);
			Assert.Equal(close ? floor - 5 : floor, at.y);
		}
	}

	[Fact]
	public void RamTileBranchesFourOrFiveTilesToItsOwnGoal () {
		// With every tile a ram, the main path still holds eight tiles, each with its own branch
		// goal, so there are at least nine Meta goals.
		List<GameObject> tiles = Level(100);
		int count;
		Assert.Equal(tiles.Count, Run(tiles, 1, out count));
		Assert.Equal(8, count);
		Assert.True(tiles.Count(tile => tile.name == "Meta(Clone)") >= 9);
		GameObject ram = tiles[1], first = tiles[2];
		Assert.Contains("Ram", ram.name);
		Vector3 exit2 = ram.transform.FindChild("ExitPoint2").position;
		// tiles[2] is the branch's first tile and lines up on one axis with ExitPoint2, the ram
		// tile's second exit.
		Assert.True(Math.Abs(first.transform.position.x - exit2.x) < 0.01f || Math.Abs(first.transform.position.z - exit2.z) < 0.01f);
	}

	[Fact]
	public void EveryPrefabOfEachTileKindIsLaid () {
		HashSet<string> laid = new HashSet<string>();
		for (int level = 0; level < 30; level++) {
			Play.Load(2);
			ObjectContainers container = GameObject.Find("Container").GetComponent<ObjectContainers>();
			// Each GameObject[] field is cut to its first prefab plus a copy registered as a
			// prefab. Tiles laid from the copy get a doubled "(Clone)", so both variants of all
			// six kinds must appear over 30 loads at 50% ram.
			foreach (FieldInfo kind in typeof(ObjectContainers).GetFields().Where(field => field.FieldType == typeof(GameObject[]))) {
				GameObject[] prefabs = (GameObject[])kind.GetValue(container);
				kind.SetValue(container, new[] { prefabs[0], Engine.Prefab((GameObject)UnityEngine.Object.Instantiate(prefabs[0])) });
			}
			GameObject.Find("LevelGenerator").GetComponent<LevelController>().RamPercentage = 50;
			Play.Frames(1);
			laid.UnionWith(Play.Tiles().Select(tile => tile.name));
		}
		foreach (string kind in new[] { "Forward", "ForwardRam", "Left", "LeftRam", "Right", "RightRam" }) {
			Assert.Contains(kind + "(Clone)", laid);
			Assert.Contains(kind + "(Clone)(Clone)", laid);
		}
	}

	// A level with this share of ram tiles, in the order it was laid.
	static List<GameObject> Level (int ramPercentage) {
		// The share is set after Load but before the first frame, the frame after which tiles are
		// read.
		Play.Load(2);
		GameObject.Find("LevelGenerator").GetComponent<LevelController>().RamPercentage = ramPercentage;
		Play.Frames(1);
		return Play.Tiles().ToList();
	}

	// Walks tiles up to their goal, past the side branch after each ram tile, which must hold 4 or 5 tiles and its own goal.
	static int Run (List<GameObject> tiles, int i, out int count) {
		// Counts tiles from i until a Meta goal. After a ram tile, its branch lies next in the
		// list; the recursive call returns the index past that branch's goal, and the main path
		// resumes there. For example, Start, Forward, Meta with i 1 gives count 1 and returns 3.
		for (count = 0; tiles[i].name != "Meta(Clone)"; count++) {
			bool ram = tiles[i].name.Contains("Ram");
			i++;
			if (ram) {
				int branch;
				i = Run(tiles, i, out branch);
				Assert.InRange(branch, 4, 5);
			}
		}
		return i + 1;
	}
}
