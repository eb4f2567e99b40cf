using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On a brick's parent: what the brick lets out when it breaks, picked at random each time the
/// parent is enabled.
/// </summary>
public class RandomPopup : MonoBehaviour {
	public enum popupType {
		none, axe
	}

	public static Dictionary<popupType, string> s_type2spritname = new Dictionary<popupType, string>();

	static RandomPopup(){
		s_type2spritname.Add(popupType.axe, "axe");
	}

	public popupType myPopupType = popupType.none;

	void OnEnable(){
		myPopupType = (popupType)UnityEngine.Random.Range(0, 2);
	}
}
