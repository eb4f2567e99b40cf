/*
 * When the player's HitBox touches it, shows the touch controller's first button and hides this
 * pickup.
 */
using UnityEngine;

public class PickupAxe : MonoBehaviour {
	
	void OnTriggerEnter(Collider other){
		HitBox mhb = other.gameObject.GetComponent<HitBox>();
		if (mhb != null) {
			TouchController tc = GameCommonVar.getTouchController();
			tc.buttons[0].gameObject.SetActive(true);
			gameObject.SetActive(false);
		}	
	}
}
