/*
 * When its object becomes visible, sets the Enemys found on it or its children either to a random
 * type from the same pair as `type`, or to `type` itself.
 */
using UnityEngine;
public class EnemyVisibleListener : IEnableVisibleListener
{
	public Enemys.EnemysType type;
	public bool needRandom = true;
	public override void onVisible(GameObject obj,bool isVisible)
	{
		if (obj == null){
			return;
		}
		Enemys enemy = obj.GetComponentInChildren<Enemys>();
		if (enemy == null){
			return;
		}
		if (needRandom)
		{
			enemy.SetRandomEnemysType(type);
		}else
		{
			enemy.SetEnemysType(type);
		}
	}
}
