/*
 * Draws one flareT icon per InventoryCtrl.flareCount, bottom-left, each 5% of width apart.
 */
using UnityEngine;

public class GUIplayer : MonoBehaviour {

	public Texture2D flareT;
	void Start () {
	
	}
	
	void OnGUI () {
		for (int i=0; i<InventoryCtrl.flareCount;i++) 
		GUI.DrawTexture(new Rect(5+Screen.width*0.05f*i,Screen.height*0.92f-5f,Screen.width*0.045f,Screen.height*0.08f), flareT);
	}
}
