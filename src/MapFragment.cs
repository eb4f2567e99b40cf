/*
 * When this map piece stops being visible to every camera, it asks the MapManager above it to move
 * it to the off-screen group and to bring a random off-screen piece to the end of the in-screen
 * row.
 */
using UnityEngine;
//for map
public class MapFragment : MonoBehaviour {
	
	private MapManager mMapManager;
	// Use this for initialization
	void Start () {
		mMapManager = transform.parent.GetComponentInParent<MapManager>();
	}
	
	void OnBecameVisible(){
	}
	
	void OnBecameInvisible(){
		if (mMapManager == null){
			return;
		}
		if (mMapManager != null){
			mMapManager.MoveMe2OffScreenGroup(transform);
			mMapManager.RandomOneFromOffscreen2InScreen();
		}
	}
	
}
