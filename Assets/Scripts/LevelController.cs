/*
 * Builds a path of randomly chosen forward, left-turn and right-turn tiles from the prefabs in a
 * shared ObjectContainers and ends each run with the Meta tile. GenerateRandomLevel places
 * MAX_TILES tiles in turn, each stepped 19.5 units from lastSpawned along lastOrientation, snapped
 * to the previous tile's exit child and lowered 5 units if it lands within 17 units of a tracked
 * tile. A ram tile forks the path: a new LevelController is added to it, seeded through the set
 * methods, and builds a shorter branch before this one continues. Every placed tile goes into
 * Container.addedTiles, which DeleteLevel empties for all controllers at once.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	/// <summary>
	/// Fork controllers receive this same instance through setContainer, so addedTiles is one list
	/// for the whole level and for every tooClose check.
	/// </summary>
	ObjectContainers Container;
	/// <summary>
	/// Tile the next one attaches to; AddMeta sets it to null, which sends the next
	/// GenerateRandomLevel into its first-tile branches.
	/// </summary>
	GameObject lastSpawned;
	Vector3 startPoint = Vector3.zero;
	/// <summary>
	/// Unit axis direction the path currently runs in; NewOrientation and Rotate only recognise the
	/// four horizontal axes.
	/// </summary>
	Vector3 lastOrientation = Vector3.zero;
	/// <summary>
	/// 8 for the main path; setMaxTiles lowers it to 4 or 5 for a fork.
	/// </summary>
	int MAX_TILES = 8;
	/// <summary>
	/// Name of the child Transform on lastSpawned that the next tile is snapped to.
	/// </summary>
	string exitName = "ExitPoint";
	/// <summary>
	/// Percent chance that a tile after the first is a ram: ramOrNot is 0 to 99, and with the
	/// default 5 a ram is chosen on 95 to 99, five values out of 100.
	/// </summary>
	public int RamPercentage = 5;

	/// <summary>
	/// Count of one-side turns since the last turn to the other side. Forward tiles leave both
	/// unchanged, and ram tiles neither raise nor reset them.
	/// </summary>
	int RightCount = 0;
	int LeftCount = 0;
	/// <summary>
	/// Height given to every new tile; within this class it only decreases, by 5 whenever a tile is
	/// too close and after each Meta, unless setRelativefloor sets it.
	/// </summary>
	float relativeFloor;	


	// Use this for initialization
	void Start () {
		Container = GameObject.Find("Container").GetComponent<ObjectContainers>();

		// Container.started is shared, so only the first controller to start builds the opening
		// level. Fork controllers added by AddComponent run Start on a later frame, find the flag
		// set and only look the container up again.
		if(!Container.started)
		{
			AddStart();
			Container.started = true;

			GenerateRandomLevel();
		}
	}

	public void GenerateRandomLevel()
	{
		for(int i=0; i < MAX_TILES; i++)
		{
			//Get a percantage 1-75 to determine the type of tile
			int type = Random.Range(1, 75);
			// This index also picks from Lefts and Rights, so those arrays need at least as many
			// entries as Forwards; likewise tileRamIndex for LeftsRam and RightsRam against
			// ForwardsRam.
			int tileIndex = Random.Range(0, Container.Forwards.Length);
			int tileRamIndex = Random.Range(0, Container.ForwardsRam.Length);
			int ramOrNot = Random.Range(0, 100);

			//Spawn Forward Tiles
			if(type > 0 && type <= 25)
			{
				//Check if this is the first Tile
				if(lastSpawned == null)
				{
					// No earlier tile to attach to, so the tile goes straight to startPoint with a
					// fixed direction instead of the step and exit snap.
					GameObject tmp = Instantiate(Container.Forwards[tileIndex]) as GameObject;
					tmp.transform.position = startPoint; 
					lastSpawned = tmp;
					lastOrientation = new Vector3(0, 0, 1);
					Container.addedTiles.Add(tmp);
				}
				else if(ramOrNot >= 100 - RamPercentage)
				{
					//Instantiate Ram and put it at the end of tile depending on your orientation
					GameObject tmp = Instantiate(Container.ForwardsRam[tileRamIndex]) as GameObject;
					// Tentative spot one tile length (19.5) ahead of the previous tile along the
					// current direction, at relativeFloor rather than at the previous tile's
					// height.
					tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
					tmp.transform.rotation = Rotate(lastOrientation);

					// Snaps whichever of x or z is already nearer to the exit child onto it and
					// keeps the other from the 19.5 step. Example: tentative (0, y, 19.5) and exit
					// (2, y, 10) differ by 2 and 9.5, so x becomes 2 and the tile sits at (2, y,
					// 19.5).
					if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
					{
						tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
					}
					else
					{
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
					}

					// Checked before the tile is added to addedTiles, so it is not compared with
					// itself. The lowered floor carries over to every later tile of this
					// controller, and the new height is not checked again.
					if(tooClose(tmp.transform.position))
					{
						relativeFloor -= 5;
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
					}

					Container.addedTiles.Add(tmp);
					lastSpawned = tmp;
					lastOrientation = NewOrientation(1, lastOrientation);					
					
					// The fork gets its own copy of the floor, container, ram tile and direction,
					// and its first tile attaches to the ram's ExitPoint2. Its
					// GenerateRandomLevel, including its own Meta, finishes here before this loop
					// continues from the ram's ExitPoint; floor drops made inside the fork do not
					// reach this controller.
					LevelController ctrl = tmp.AddComponent<LevelController>();
					ctrl.setExitName("ExitPoint2");
					ctrl.setMaxTiles();
					
					ctrl.setRelativefloor(relativeFloor);
					ctrl.setContainer(Container);
					ctrl.setLastSpawned(tmp);
					ctrl.setLastOrientation(lastOrientation);
					ctrl.GenerateRandomLevel();
				}
				else
				{
					// Forward tiles keep the direction and do not touch the turn counters.
					GameObject tmp = Instantiate(Container.Forwards[tileIndex]) as GameObject;
					tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
					tmp.transform.rotation = Rotate(lastOrientation);
					
					if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
					{
						tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
					}
					else
					{
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
					}

					if(tooClose(tmp.transform.position))
					{
						relativeFloor -= 5;
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
					}

					lastSpawned = tmp;
					lastOrientation = NewOrientation(1, lastOrientation);
					Container.addedTiles.Add(tmp);
				}
			}

			//Spawn Left Tiles
			if(type > 25 && type <= 50)
			{
				//Check if this is the first Tile
				if(lastSpawned == null)
				{
					GameObject tmp = Instantiate(Container.Lefts[tileIndex]) as GameObject;
					tmp.transform.position = startPoint; 
					lastSpawned = tmp;
					lastOrientation = new Vector3(-1, 0, 0);
					Container.addedTiles.Add(tmp);
					// A first tile that turns left still counts toward LeftCount.
					LeftCount++;
				}
				//Ram tile
				else if(ramOrNot >= 100 - RamPercentage)
				{
					//Instantiate Ram and put it at the end of tile depending on your orientation
					GameObject tmp = Instantiate(Container.LeftsRam[tileRamIndex]) as GameObject;
					tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
					tmp.transform.rotation = Rotate(lastOrientation);

					if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
					{
						tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
					}
					else
					{
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
					}

					if(tooClose(tmp.transform.position))
					{
						relativeFloor -= 5;
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
					}

					Container.addedTiles.Add(tmp);
					lastSpawned = tmp;
					// Both the fork and this path continue in the turned direction, because the
					// fork is seeded with lastOrientation after this update.
					lastOrientation = NewOrientation(2, lastOrientation);					
					
					LevelController ctrl = tmp.AddComponent<LevelController>();
					ctrl.setExitName("ExitPoint2");
					ctrl.setMaxTiles();
					
					ctrl.setRelativefloor(relativeFloor);
					ctrl.setContainer(Container);
					ctrl.setLastSpawned(tmp);
					ctrl.setLastOrientation(lastOrientation);
					ctrl.GenerateRandomLevel();
				}
				//Normal Tile
				else
				{
					// A left turn ends a run of right turns. Two lefts without a right have
					// already turned the path 180 degrees, so a third is refused and GetNewTile(1)
					// places a forward or right tile instead.
					if(RightCount != 0)
						RightCount = 0;
					if(LeftCount < 2)
					{
						LeftCount++;
						GameObject tmp = Instantiate(Container.Lefts[tileIndex]) as GameObject;
						tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
						tmp.transform.rotation = Rotate(lastOrientation);

						if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
						{
							tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
						}
						else
						{
							tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
						}

						if(tooClose(tmp.transform.position))
						{
							relativeFloor -= 5;
							tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
						}
						
						lastSpawned = tmp;
						lastOrientation = NewOrientation(2, lastOrientation);
						Container.addedTiles.Add(tmp);
					}
					else
					{
						GetNewTile(1);
					}
				}
			}
			
			//Spawn Right Tiles
			if(type > 50 && type <= 75)
			{
				//Check if this is the first Tile
				if(lastSpawned == null)
				{
					GameObject tmp = Instantiate(Container.Rights[tileIndex]) as GameObject;
					tmp.transform.position = startPoint; 
					lastSpawned = tmp;
					lastOrientation = new Vector3(1, 0, 0);
					Container.addedTiles.Add(tmp);
					RightCount++;
				}
				//Spawn Ram
				else if(ramOrNot >= 100 - RamPercentage)
				{
					//Instantiate Ram and put it at the end of tile depending on your orientation
					GameObject tmp = Instantiate(Container.RightsRam[tileRamIndex]) as GameObject;
					tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
					tmp.transform.rotation = Rotate(lastOrientation);

					if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
					{
						tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
					}
					else
					{
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
					}

					if(tooClose(tmp.transform.position))
					{
						relativeFloor -= 5;
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
					}

					Container.addedTiles.Add(tmp);
					lastSpawned = tmp;
					lastOrientation = NewOrientation(3, lastOrientation);					
					
					LevelController ctrl = tmp.AddComponent<LevelController>();
					ctrl.setExitName("ExitPoint2");
					ctrl.setMaxTiles();
					
					ctrl.setRelativefloor(relativeFloor);
					ctrl.setContainer(Container);
					ctrl.setLastSpawned(tmp);
					ctrl.setLastOrientation(lastOrientation);
					ctrl.GenerateRandomLevel();
				}
				else
				{
					// Same rule mirrored: at most two rights without a left between them, after
					// which GetNewTile(2) places a forward or left tile.
					if(LeftCount != 0)
						LeftCount = 0;
					if(RightCount < 2)
					{
						RightCount++;
						GameObject tmp = Instantiate(Container.Rights[tileIndex]) as GameObject;
						tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
						tmp.transform.rotation = Rotate(lastOrientation);

						if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
						{
							tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
						}
						else
						{
							tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
						}

						if(tooClose(tmp.transform.position))
						{
							relativeFloor -= 5;
							tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
						}
						
						lastSpawned = tmp;
						lastOrientation = NewOrientation(3, lastOrientation);
						Container.addedTiles.Add(tmp);
					}
					else
					{
						GetNewTile(2);
					}
				}
			}
			// Only the first tile of a fork uses ExitPoint2; every later tile attaches to
			// ExitPoint. On the main path exitName is already ExitPoint and this does nothing.
			if(exitName == "ExitPoint2")
			{
				exitName = "ExitPoint";
			}

		}
		// Every run, main path or fork, ends with a Meta tile after the last tile placed.
		AddMeta();
	}

	/// <summary>
	/// Places the start tile at startPoint with its height replaced by relativeFloor and points the
	/// path along +z, so the following tiles attach to it rather than using the first-tile
	/// branches.
	/// </summary>
	public void AddStart()
	{
		GameObject tmp = Instantiate(Container.startTile) as GameObject;
		startPoint = new Vector3(startPoint.x, relativeFloor, startPoint.z);
		tmp.transform.position = startPoint;
		lastSpawned = tmp;
		lastOrientation = new Vector3(0, 0, 1);
		Container.addedTiles.Add(tmp);
	}

	void AddMeta()
	{
		GameObject tmp = Instantiate(Container.Meta) as GameObject;
		tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
		tmp.transform.rotation = Rotate(lastOrientation);
		Quaternion temp = Quaternion.identity;
		// Rebuilds the rotation from only the Y and Z Euler angles of the Rotate result, dropping
		// any X component.
		temp.eulerAngles = new Vector3(0f, tmp.transform.rotation.eulerAngles.y, tmp.transform.rotation.eulerAngles.z);
		tmp.transform.rotation = temp;

		if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
		{
			tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
		}
		else
		{
			tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
		}

		if(tooClose(tmp.transform.position))
		{
			relativeFloor -= 5;
			tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
		}
		
		lastSpawned = tmp;
		lastOrientation = NewOrientation(1, lastOrientation);
		Container.addedTiles.Add(tmp);
		// The floor drops another 5 and lastSpawned is cleared, so the next level starts below
		// this one's end. Example: a Meta at (40, -5, 80) leaves startPoint at (40, -10, 80).
		relativeFloor -= 5;
		lastSpawned = null;
		startPoint = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
	}


	/// <summary>
	/// Places a substitute for a refused turn: notSide 1 means a left was refused and a forward or
	/// right tile is placed, 2 means a right was refused and a forward or left tile is placed. rand
	/// is 1 to 49, so forward takes 25 values and the turn 24. Rams are never chosen here, and the
	/// Forwards index is reused for Lefts and Rights.
	/// </summary>
	public void GetNewTile(int notSide)
	{
		int rand = Random.Range(1, 50);
		int tileIndex = Random.Range(0, Container.Forwards.Length);

		switch(notSide)
		{
		//if the side that was unavailable was 1
		case 1:
			if(rand > 0 && rand <= 25 )
			{
				GameObject tmp = Instantiate(Container.Forwards[tileIndex]) as GameObject;
				tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
				tmp.transform.rotation = Rotate(lastOrientation);
				
				if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
				{
					tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
				}
				else
				{
					tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
				}

				if(tooClose(tmp.transform.position))
				{
					relativeFloor -= 5;
					tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
				}
				
				lastSpawned = tmp;
				lastOrientation = NewOrientation(1, lastOrientation);
				Container.addedTiles.Add(tmp);
			}
			if(rand > 25 && rand < 50 )
			{
				GameObject tmp = Instantiate(Container.Rights[tileIndex]) as GameObject;
				if(LeftCount != 0)
					LeftCount = 0;
				// When reached from the left-tile branches above, RightCount has just been set to
				// 0, so this placement goes ahead.
				if(RightCount < 2)
				{
					RightCount++;
					tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
					tmp.transform.rotation = Rotate(lastOrientation);

					if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
					{
						tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
					}
					else
					{
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
					}

					if(tooClose(tmp.transform.position))
					{
						relativeFloor -= 5;
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
					}
					lastSpawned = tmp;
					lastOrientation = NewOrientation(3, lastOrientation);
					Container.addedTiles.Add(tmp);
				}
				else
				{
					GetNewTile(2);
				}
			}
			break;
		//if the side that was unavailable was 2, this can only mean that we had 2 right in a row	
		case 2:
			// Mirror of case 1 with left and right swapped; RightCount is zeroed before the
			// LeftCount check.
			if(rand > 0 && rand <= 25)
			{
				GameObject tmp = Instantiate(Container.Forwards[tileIndex]) as GameObject;
				tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
				tmp.transform.rotation = Rotate(lastOrientation);

				if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
				{
					tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
				}
				else
				{
					tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
				}

				if(tooClose(tmp.transform.position))
				{
					relativeFloor -= 5;
					tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
				}
				
				lastSpawned = tmp;
				lastOrientation = NewOrientation(1, lastOrientation);
				Container.addedTiles.Add(tmp);
			}
			if(rand > 25 && rand < 50)
			{
				GameObject tmp = Instantiate(Container.Lefts[tileIndex]) as GameObject;
				if(RightCount != 0)
					RightCount = 0;
				if(LeftCount < 2)
				{
					LeftCount++;
					tmp.transform.position = new Vector3(lastSpawned.transform.position.x, relativeFloor, lastSpawned.transform.position.z) + lastOrientation * 19.5f;
					tmp.transform.rotation = Rotate(lastOrientation);

					if(Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.x - tmp.transform.position.x) < Mathf.Abs(lastSpawned.transform.FindChild(exitName).position.z - tmp.transform.position.z))
					{
						tmp.transform.position = new Vector3(lastSpawned.transform.FindChild(exitName).position.x, relativeFloor, tmp.transform.position.z);
					}
					else
					{
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, lastSpawned.transform.FindChild(exitName).position.z);
					}

					if(tooClose(tmp.transform.position))
					{
						relativeFloor -= 5;
						tmp.transform.position = new Vector3(tmp.transform.position.x, relativeFloor, tmp.transform.position.z);
					}
					lastSpawned = tmp;
					lastOrientation = NewOrientation(2, lastOrientation);
					Container.addedTiles.Add(tmp);
				}
				else
				{
					GetNewTile(1);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Turns a horizontal unit direction: tileDir 1 keeps it, 2 turns a quarter to the left
	/// (forward, left, back, right, forward) and 3 a quarter to the right (forward, right, back,
	/// left, forward). Any other tileDir, or a direction that is not one of the four axes, yields
	/// Vector3.zero.
	/// </summary>
	Vector3 NewOrientation(int tileDir, Vector3 lastOr)
	{
		Vector3 ret = Vector3.zero;

		if(tileDir == 1)
		{
			ret = lastOr;
		}
		if(tileDir == 2)
		{
			if(lastOr == Vector3.left)
			{
				ret = Vector3.back;
			}
			if(lastOr == Vector3.back)
			{
				ret = Vector3.right;
			}
			if(lastOr == Vector3.right)
			{
				ret = Vector3.forward;
			}
			if(lastOr == Vector3.forward)
			{
				ret = Vector3.left;
			}
		}
		if(tileDir == 3)
		{
			if(lastOr == Vector3.left)
			{
				ret = Vector3.forward;
			}
			if(lastOr == Vector3.back)
			{
				ret = Vector3.left;
			}
			if(lastOr == Vector3.right)
			{
				ret =  Vector3.back;
			}
			if(lastOr == Vector3.forward)
			{
				ret = Vector3.right;
			}
		}
		return ret;
	}

	/// <summary>
	/// Yaw that points a tile along the given direction: forward 0, right 90, back -180, left -90
	/// degrees about Y; any other vector gives no rotation.
	/// </summary>
	Quaternion Rotate(Vector3 lastOr)
	{
		Quaternion ret = Quaternion.identity;

		if(lastOr == Vector3.left)
		{
			ret.eulerAngles = new Vector3(0f, -90f, 0f);
		}
		if(lastOr == Vector3.back)
		{
			ret.eulerAngles = new Vector3(0f, -180f, 0f);
		}
		if(lastOr == Vector3.right)
		{
			ret.eulerAngles = new Vector3(0f, 90f, 0f);
		}
		if(lastOr == Vector3.forward)
		{
			ret.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		return ret;
	}
	//Level functions
	//this function deletes all the objects that has been generated
	public void DeleteLevel()
	{
		// Covers tiles placed by every controller sharing this container, including ram tiles and
		// the fork controllers attached to them. Destroy takes effect at the end of the frame,
		// while the list is emptied at once so tooClose starts fresh.
		foreach(GameObject obj in Container.addedTiles)
		{
			Destroy(obj);
		}

		Container.addedTiles.Clear();
	}

	//this function checks if there is a tile already in the place that will be generated, 
	//if this is true, the new tile will be lowered by 5 so it doesn't collide with the other tile
	public bool tooClose(Vector3 pos)
	{

		for(int i = 0; i < Container.addedTiles.Count; i++)
		{
			// Distance is measured in all three axes. Example: a previous tile at (0, 0, 0) and a
			// new one at (0, 0, 19.5) are 19.5 apart, above 17, so a plain step is not treated as
			// too close.
			if(Vector3.Distance(pos, Container.addedTiles[i].transform.position) <= 17)
			{
				return true;
			}
		}
		return false;
	}

	//this function sets how many tiles will be in each of the forks
	public void setMaxTiles()
	{
		// Integer Random.Range excludes the maximum, so forks get 4 or 5 tiles.
		MAX_TILES = Random.Range(4, 6);
	}
	//this function sets the name of the exit point to attach to, this could be 1 or 2
	public void setExitName(string name)
	{
		exitName = name;
	}
	//this function sets the conatainers to use for the generation
	public void setContainer(ObjectContainers cont)
	{
		Container = cont;
	}
	//this function sets the last spawned gameobject to use it as a reference
	public void setLastSpawned(GameObject last)
	{
		lastSpawned = last;
	}
	//this function sets the orientation the tiles will be generated in
	public void setLastOrientation(Vector3 or)
	{
		lastOrientation = or;
	}
	//this function sets the spawn position of the player
	public void setStartPoint(Vector3 point)
	{
		// The point is also published as GameCtrl.respawnPos; AddStart later replaces its height
		// with relativeFloor.
		GameCtrl.respawnPos = point;
		startPoint = point;
	}
	//this functions sets the floor level those tiles will be generated in
	public void setRelativefloor(float floor)
	{
		relativeFloor = floor;
	}
}
