using UnityEngine;

/// <summary>
/// On the main camera: its x follows mario2Fellow's x each frame.
/// </summary>
public class FellowX : MonoBehaviour {
	public Transform mario2Fellow;

	void Update(){
		if (mario2Fellow == null){
			return;
		}
		Vector3 pos = transform.position;
		pos.x = mario2Fellow.position.x;
		transform.position = pos;
	}
}
