using UnityEngine;

public class vengalaCtrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void Destroy()
	{
		// The argument makes this call Object.Destroy and remove the whole GameObject, not
		// recurse.
		Destroy (gameObject);
	}
}
