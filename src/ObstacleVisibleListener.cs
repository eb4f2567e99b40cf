/*
 * On becoming visible, sets the Obstacle on that object to a random type, mirrored on alternate
 * rolls, or to the fixed mObstacleType when needRandom is off.
 */
using UnityEngine;
public class ObstacleVisibleListener : IEnableVisibleListener
{
	public Obstacle.ObstacleType mObstacleType;
	public bool needRandom = true;
	public override void onVisible(GameObject obj,bool isVisible)
	{
		if (obj == null){
			return;
		}
		Obstacle obs = obj.GetComponent<Obstacle>();
		if (obs == null){
			return;
		}
		if (needRandom)
		{
			obs.SetRandomObstacleType();
		}else
		{
			obs.SetObstacleType(mObstacleType);
		}
	}
}
