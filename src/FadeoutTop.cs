using System.Collections;
using UnityEngine;

/// <summary>
/// The sprite rises and fades out, then goes back to the pool.
/// </summary>
public class FadeoutTop : MonoBehaviour {
	public float distance = 1.5f;
	public float duration = 0.6f;

	public void StartAnimation(){
		StartCoroutine(RiseAndFade());
	}

	private IEnumerator RiseAndFade(){
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		// Waits a frame so the spawner has placed the sprite before it starts to rise.
		yield return null;
		Vector3 start = transform.localPosition;
		float elapsed = 0f;
		while (elapsed < duration){
			elapsed += Time.deltaTime;
			transform.localPosition = start + Vector3.up * (distance * elapsed / duration);
			if (sprite != null){
				sprite.color = new Color(1, 1, 1, 1 - elapsed / duration);
			}
			yield return null;
		}
		PathologicalGames.PoolManager.Pools["SpritPool"].Despawn(transform);
	}
}
