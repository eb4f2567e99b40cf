/*
 * Starts the inherited fade-out animation each time the pool spawns this object.
 */
using UnityEngine;

public class ScoreFly : FadeoutTop
{
	void OnSpawned(){
		StartAnimation();
	}
}
