/*
 * Two-value enum, Dynamic or Static, naming a light-shafts shadowmap mode.
 */
using UnityEngine;

public enum LightShaftsShadowmapMode {
	Dynamic,
	Static
}
