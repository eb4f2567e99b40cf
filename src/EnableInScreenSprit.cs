using UnityEngine;

/// <summary>
/// A holder in a map section: each time it is enabled it makes sure it holds a sprite from the
/// pool, then tells every IEnableVisibleListener on it that the sprite is visible.
/// </summary>
public class EnableInScreenSprit : MonoBehaviour {
	public Transform spritPrefab;
	private Transform sprit;

	void OnEnable(){
		if (sprit == null){
			sprit = PathologicalGames.PoolManager.Pools["SpritPool"].Spawn(spritPrefab);
			sprit.parent = transform;
			sprit.localPosition = Vector3.zero;
		}
		foreach (IEnableVisibleListener listener in GetComponents<IEnableVisibleListener>()){
			listener.onVisible(sprit.gameObject, true);
		}
	}

	/// <summary>
	/// The sprite went back to the pool; the next enable spawns a new one.
	/// </summary>
	public void notifyChildDespawn(){
		sprit = null;
	}
}
