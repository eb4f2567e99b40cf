using UnityEngine;

/// <summary>
/// Added to a popped prop: it jumps up once and lands where it was, then this goes away.
/// </summary>
public class CoinsJump : MonoBehaviour {
	public float jumpSpeed = 6f;
	public float gravity = 20f;
	private float groundY;
	private float speed;

	void Start(){
		groundY = transform.localPosition.y;
		speed = jumpSpeed;
	}

	void Update(){
		speed -= gravity * Time.deltaTime;
		Vector3 pos = transform.localPosition;
		pos.y += speed * Time.deltaTime;
		if (pos.y <= groundY){
			pos.y = groundY;
			Destroy(this);
		}
		transform.localPosition = pos;
	}
}
