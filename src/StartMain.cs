/*
 * Runs the start screen: a replay flag set from the game-over screen skips straight to the ready
 * UI. On Android, Escape presses are passed to the bridge, and the buttons open the ready UI or
 * social features.
 */
using UnityEngine;

public class StartMain : MonoBehaviour {
	
	public GameObject mReadyUI;
	public GameObject mStartUI;
	
	void Start() {
		if (GameCommonVar.getGameManager().IsStartFromReplay()) {
			mStartUI.SetActive(false);
			mReadyUI.SetActive(true);
			// Cleared so a later normal load shows the start screen again.
			GameCommonVar.getGameManager().SetStartFromReplay(0);
		}
		SocialBridge.reportScore(-1, false);
		AndroidBridge.unityStartMain();
	}
	
	void Update() {
		if (Application.platform == RuntimePlatform.Android) {
			// GetKeyDown fires once a press, so a held key asks only once.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				AndroidBridge.unityAskBack();
			}
		}
	} 
	
	public void onStartButtonClick() {
		mStartUI.SetActive(false);
		mReadyUI.SetActive(true);
		
		MasterAudio.PlaySound("start");
	}

	public void onMoreGame() {
		SocialBridge.MyMoreGame();
	}
	
	public void onRate() {
		SocialBridge.RateMe();
	}
	
	
	public void onRank() {
		SocialBridge.ShowLeaderboard();
	}
}
