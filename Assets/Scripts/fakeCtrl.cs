/*
 * One-shot trap: the first Player trigger enables its Animator and child emitter; AnimatorOff adds
 * a Rigidbody so it falls, destroyed below y = -15.
 */
using UnityEngine;

public class fakeCtrl : MonoBehaviour {
	
	Animator anim;
	ParticleEmitter emitter;
	bool playClip;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
		emitter = GetComponentInChildren<ParticleEmitter>();
		anim.enabled = false;
	}
	
	void FixedUpdate()
	{
		if(transform.position.y <= -15.0f)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider hit)
	{
		if(hit.transform.tag == "Player")
		if(!playClip)
		{
			// playClip keeps later entries from restarting the effect.
			playClip = true;
			anim.enabled = true;
			emitter.emit = true;
		}
	}
	
	void AnimatorOff()
	{
		anim.enabled = false;
		gameObject.AddComponent<Rigidbody>();
	}
}
