/*
 * When the player's "HitBox" touches this pickup while its collider is on, the shoot button is
 * turned back on and the pickup object is destroyed.
 */
using System;
using UnityEngine;

public class AxeSprit : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	
	void OnTriggerEnter(Collider other){
		if (!(other.name.Equals("HitBox"))){
			return;
		}
		
		if (!collider.enabled){
			return;
		}
		
		GameCommonVar.getGameManager().enableShootButton(true);
		
		Destroy(gameObject);
	}
}
