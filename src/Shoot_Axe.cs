/*
 * Spins the object around z without end and plays the hit particles whenever any collider enters
 * its trigger.
 */
using UnityEngine;

public class Shoot_Axe : MonoBehaviour {
	
	public ParticleSystem particleSystemHited;
	
	void Start() {
		iTween.RotateBy(gameObject, iTween.Hash("z", 2f, "easeType", "linear", "loopType", "loop", "time", 0.4f));
	}
	
	void OnTriggerEnter(Collider other) {
		PlayEffectHit();
	}
	
	protected void PlayEffectHit() {
		particleSystemHited.Play();
	}
}
