/*
 * Base component whose virtual onVisible(GameObject, bool) subclasses override; the default only
 * logs an error.
 */
using UnityEngine;

public class IEnableVisibleListener :MonoBehaviour{
	public virtual void onVisible(GameObject obj,bool isVisible)
	{
		Debug.LogError("you should overide this function");
	}
}
