using UnityEngine;

/// <summary>
/// A broken brick's four pieces fly apart and fall; then the effect goes back to the pool.
/// </summary>
public class BoxSpawn4Children : MonoBehaviour {
	public float speed = 4f;
	public float lifeTime = 1f;

	public void doAnimation(){
		int i = 0;
		foreach (Transform piece in transform){
			piece.localPosition = Vector3.zero;
			// Two pieces to each side, the upper two thrown higher.
			piece.rigidbody.velocity = new Vector3(i % 2 == 0 ? -speed : speed, i < 2 ? speed * 2f : speed, 0f);
			i++;
		}
		Invoke("backToPool", lifeTime);
	}

	void backToPool(){
		PathologicalGames.PoolManager.Pools["SpritPool"].Despawn(transform);
	}
}
