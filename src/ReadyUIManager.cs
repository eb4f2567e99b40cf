/*
 * Drives the ready screen shown before a run. When enabled, it hides the game UI, shows the
 * character, starts the level music, finds its hand, tap and button children by name, starts a
 * looping hand tween and sets up the character button. The character click moves changeto through
 * the characters but commits only unlocked ones; a locked one gets a dimmed button and the unlock
 * group. A tap hides this screen, turns on the game UI, resets the shared state, hooks the
 * character into the game manager and the camera follow, and starts the health drain. Disabling
 * stops the tweens and restores the hand.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ready UI manager to handle the ready UI.
/// </summary>
public class ReadyUIManager : MonoBehaviour {

	public GameObject mStartUI;
	
	public GameObject mNormalCharacter;
	public GameObject mRedCharacter;
	public GameObject mBlueCharacter;
	public GameObject unlockGroup;
	
	private tk2dSpriteAnimator tk2dsa; 
	private Transform mHand;
	private Transform mTap;
	private Transform mButton;
	private Vector3 mHandPosition;
	/// <summary>
	/// Set when the component is created; it holds the character being browsed, which may be locked
	/// and so differ from the current character.
	/// </summary>
	private CharacterManager.Character changeto = CharacterManager.getCurrentCharacter();
	
	void OnEnable()
	{
		GameCommonVar.getGameManager().enableGameUI(false);
		
		EnsureCharacter();
		
		LevelSound.playLevelBgSound();
		
		mButton = Util.GetTransform(this.transform, "characterButton");
		mTap = Util.GetTransform(this.transform, "tap");
		mHand = Util.GetTransform(this.transform, "hand");
		DoTapAnimation();
		unlockGroup.SetActive(false);
		// This needs mButton, so it must come after the lookups above.
		EnsureCharacterButton(CharacterManager.getCurrentCharacter());
	}
	
	void OnDisable()
	{
		if (mHand != null)
		{
			// Stops the looping tweens and restores position and scale, since the tweens leave
			// the hand mid-bob and mid-scale when interrupted.
			iTween.Stop(mHand.gameObject);
			mHand.position = mHandPosition;
			mHand.localScale = new Vector3(1,1,1);
		}	
	}
	
	private void DoTapAnimation()
	{
		if (mHand != null)
		{
			// Saved so OnDisable can put the hand back after the looping move.
			mHandPosition = mHand.position;
			System.Collections.Hashtable tweenHash = new System.Collections.Hashtable();
			// Moves the hand up 0.3 units over one second and back, endlessly.
			tweenHash.Add("y", mHand.position.y + 0.3f);
			tweenHash.Add("time", 1);
			tweenHash.Add("delay", 0);
			tweenHash.Add("easeType", iTween.EaseType.linear);
			tweenHash.Add("loopType", iTween.LoopType.pingPong);
			iTween.MoveTo(mHand.gameObject, tweenHash);

			// Starts at 1.3 times the x and y scale and shrinks back, ping-ponging; OnDisable
			// resets the scale to 1.
			iTween.ScaleFrom(mHand.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, mHand.localScale.z), 
					 "time", 1, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "islocal", true));
		}
	}
	
	private void onBackButtonClick() {
		if (mStartUI != null)
		{
			this.gameObject.SetActive(false);
			mStartUI.SetActive(true);
				
		}
		
		LevelSound.stopLevelBgSound();
	}
	
	private void OnChangeCharacterClick() {
		// Locked characters are still shown while browsing, but the current character only changes
		// to unlocked ones.
		changeto = CharacterManager.getNextCharacter(changeto);
		if (!CharacterManager.IsCharacterLock(changeto))
		{
			CharacterManager.setCurrentCharacter(changeto);
		}
		
		EnsureCharacter();
		
		EnsureCharacterButton(changeto);
		
	}
	
	private void EnsureCharacterButton(CharacterManager.Character character)
	{
		// Any character other than blue or red keeps this frame.
		string characterButtonFrame = "chose_nomal";
		bool isLock = CharacterManager.IsCharacterLock(character);
		switch (character)
		{
			case CharacterManager.Character.blue:
				characterButtonFrame = "chose_blue";
				break;
			case CharacterManager.Character.red:
				characterButtonFrame = "chose_red";
				break;
		}
		tk2dSprite tk2dS = mButton.GetComponent<tk2dSprite>();
		tk2dS.SetSprite(characterButtonFrame);
		tk2dS.MakePixelPerfect();
		if (isLock)
		{
			// A locked character's button is drawn at 60 percent grey and alpha.
			tk2dS.color = new Color(0.6f, 0.6f,0.6f,0.6f);
		}
		else
		{
			tk2dS.color = new Color(1,1,1,1);
		}
		
		if (isLock)
		{
			unlockGroup.SetActive(true);
			 
			// The first text mesh under unlockGroup shows getCharacterScore for the browsed
			// character.
			tk2dTextMesh tk2dScoreText = unlockGroup.GetComponentInChildren<tk2dTextMesh>();
			int count = CharacterManager.getCharacterScore(character);
			tk2dScoreText.text = count.ToString();
			
		}
		else
		{
			unlockGroup.SetActive(false);
		}
		 
	
	}
	
	private void EnsureCharacter()
	{
		mNormalCharacter.SetActive(false);
		mRedCharacter.SetActive(false);
		mBlueCharacter.SetActive(false);
	
		// getCharacterObject always returns mNormalCharacter, so only that object is shown, with
		// the current character's look applied to it.
		GameObject character = getCharacterObject();
		character.SetActive(true);
		CharacterManager.changeCharacterUI(character, CharacterManager.getCurrentCharacter());
	}
	
	private void OnRankClick()
	{
		AndroidBridge.ShowRank();
	}
	
	private GameObject getCharacterObject()
	{
		return mNormalCharacter;
	}
	
	private void OnTapClick() {
		this.gameObject.SetActive(false);
		MasterAudio.PlaySound("start");
		GameCommonVar.getGameManager().enableGameUI(true);
		GameCommonVar.reset();
		GameCommonVar.getGameManager().character = getCharacterObject();
		// The controller is enabled only here, and the camera follows the "Mario" child of the
		// same object.
		GameCommonVar.getGameManager().character.GetComponent<RaycastCharacterController>().controllerActive = true;
		GameCommonVar.getMainCamera().GetComponent<FellowX>().mario2Fellow
			= Util.GetTransform(getCharacterObject().transform, "Mario");
		GameCommonVar.getGameManager().NotifyGameStartButtonClick();
		
	 
		CharacterHealth charHealth = GameCommonVar.getCharacterHealth();
		// healthBar must be an IslandHealthyUI, or this cast throws.
		IslandHealthyUI uiHealthy = (IslandHealthyUI) charHealth.healthBar;
		uiHealthy.StartToReduceALife();
	}
	
}
