/*
 * Keeps a static flare count; the HUD draws one flare icon per flare.
 */
using UnityEngine;

public class InventoryCtrl : MonoBehaviour {

	public static int flareCount;
}
