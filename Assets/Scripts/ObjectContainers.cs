/*
 * Holds the tile prefabs that LevelController picks from, plus state shared by all controllers:
 * the started flag and addedTiles, the list of every placed tile.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectContainers : MonoBehaviour {

	[HideInInspector]
	public bool started = false;
	public GameObject Meta;
	public GameObject startTile;
	
	public GameObject[] Forwards;
	public GameObject[] ForwardsRam;
	public GameObject[] Lefts;
	public GameObject[] LeftsRam;
	public GameObject[] Rights;
	public GameObject[] RightsRam;

	[HideInInspector]
	public List<GameObject> addedTiles = new List<GameObject>();

}
