/*
 * Two floor segments leapfrog each other to make an endless floor, each watched by a collider
 * named "inScreenCollider" or "offScreenCollider". When the player's "HitBox" passes the
 * offScreenCollider, inScreenFloor is shifted right by two floor widths; passing the
 * inScreenCollider shifts offScreenFloor. The shifted floor's box collider is turned back on and
 * its MapPooledRandom children reroll fruit and enemies. The static fragment counter is passed
 * into each reroll, and the inScreenCollider resets it to 0 on Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundFliper : MonoBehaviour {
	
	/// <summary>
	/// Shared by every instance and counted up on each accepted HitBox pass, so MapPooledRandom
	/// sees a running fragment index whose evenness changes its enemy order.
	/// </summary>
	public  static int sFragmentCount = 0;  
	
	private const float delay = 1f;
	public UnityEngine.Transform offScreenFloor;
	public UnityEngine.Transform inScreenFloor;
	public float floorWidth = 30f;
	
	private Vector3 pos = Vector3.zero;
	// Use this for initialization
	void Start () {
		if (gameObject.name.Equals ("inScreenCollider")) {
			sFragmentCount = 0;
			// Rolls the grandparent's children once at start with index 0, which MapPooledRandom
			// treats as the enemy-free opening for fragments named mapFragment1 or mapFragment2.
			random(transform.parent.parent);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if (!(other.name.Equals("HitBox"))){
			return;
		}
		
		if (!collider.enabled){
			return;
		}
		
		sFragmentCount++;
		if (gameObject.name.Equals ("offScreenCollider")) {
			pos = inScreenFloor.localPosition;
			// With floorWidth 30 the floor moves from x to x + 60, the span of both floors
			// together.
			pos += Vector3.right * floorWidth * 2f;
			inScreenFloor.localPosition = pos;
			// The collider is off for `delay` (1 s), so the same pass cannot shift a floor a
			// second time.
			collider.enabled = false;
			StartCoroutine(DelayEnableCollider(delay));
			
			BoxCollider col = inScreenFloor.GetComponentInChildren<BoxCollider>();
			col.enabled = true;
			random(inScreenFloor);
			
		}else if (gameObject.name.Equals ("inScreenCollider")) {
			pos = offScreenFloor.localPosition;
			pos += Vector3.right * floorWidth * 2f;
			offScreenFloor.localPosition = pos;
			collider.enabled = false;
			
			StartCoroutine(DelayEnableCollider(delay));
			
			BoxCollider col = offScreenFloor.GetComponentInChildren<BoxCollider>();
			col.enabled = true;
			
			random(offScreenFloor);
			
		}
	}
	
	private void random(Transform trn){
		int numChild = trn.childCount;
		Transform child = null;
		MapPooledRandom mpr = null;
		for (int i= 0;i < numChild;i++){
			child = trn.GetChild (i);
			if (child != null){
				
				mpr = child.GetComponent<MapPooledRandom>();
				if (mpr != null){
					mpr.RandomFruit(sFragmentCount);
					mpr.RandomEnemysAndObstacle(sFragmentCount);
				}
			}
		}
	}
	
	private IEnumerator DelayEnableCollider(float delay){
		yield return new WaitForSeconds(delay);
		collider.enabled = true;
	}
}
