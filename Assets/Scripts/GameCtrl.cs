/*
 * Keeps one static respawn position, which tests read after a goal.
 */
using UnityEngine;

public class GameCtrl : MonoBehaviour {

	public static Vector3 respawnPos;
}
