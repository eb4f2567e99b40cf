/*
 * On becoming visible, gives the Fruits on that object a random type, or the fixed `type` when
 * needRandom is off.
 */
using UnityEngine;
public class FruitSprit : IEnableVisibleListener
{
	public Fruits.FruitsType type;
	public bool needRandom = true;
	public override void onVisible(GameObject obj,bool isVisible)
	{
		if (obj == null){
			return;
		}
		Fruits fruit = obj.GetComponent<Fruits>();
		if (fruit == null){
			return;
		}
		if (needRandom)
		{
			fruit.setRandomFruitsType();
		}else
		{
			fruit.setFruitsType(type);
		}
	}
}
