using UnityEngine;

/// <summary>
/// A prop let out by a brick; touching it collects it, and an axe shows the shoot button.
/// </summary>
public class CollectRandomProp : MonoBehaviour {
	public RandomPopup.popupType typeSetByCode = RandomPopup.popupType.none;

	void OnTriggerEnter(Collider other){
		if (!(other.name.Equals("HitBox"))){
			return;
		}
		if (typeSetByCode == RandomPopup.popupType.axe){
			GameCommonVar.getGameManager().enableShootButton(true);
		}
		PathologicalGames.PoolManager.Pools["SpritPool"].Despawn(transform);
	}
}
