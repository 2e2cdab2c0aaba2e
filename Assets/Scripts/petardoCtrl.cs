using UnityEngine;
using System.Collections;

public class petardoCtrl : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		// Destroys the object after 8 seconds even if it never collides.
		yield return new WaitForSeconds(8.0f);
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y < -15.0f)
			Destroy(gameObject);
	}
	
	/// <summary>
	/// Particles stop 2 seconds after a hit, then the light fades from 2 to 0 over one second (0.5
	/// s in gives intensity 1).
	/// </summary>
	IEnumerator OnCollisionEnter () {
		yield return new WaitForSeconds(2.0f);
		float time = 1.0f;
		float elapsedTime = 0.0f;
		GetComponentInChildren<ParticleEmitter>().emit = false;
		
		// Siempre que no haya pasado el tiempo...
		while(elapsedTime < time)
		{
			// Lerp interpola linealmente; tiempo transcurrido / tiempo total (e=1)
			light.intensity = Mathf.Lerp(2.0f,0.0f, elapsedTime/time);
			
			// Le sumamos el tiempo que ha pasado desde el último frame dibujado
			elapsedTime += Time.deltaTime;
			
			// Waits one frame so the fade is spread over time.
			yield return null;
		}
		Destroy (gameObject);
	}
	
}
