/*
 * Fills in the game-over screen each time it is enabled: it hides the in-game UI and shoot button,
 * passes the score to the character unlock check, records the score against the best and picks the
 * title and medal sprites, then shows a score of zero. Once OnAnimationEnd is called, a coroutine
 * counts the shown score up to the real one with a sound per tick, reveals the new-record effect
 * if the record marker is on, and finally shows an interstitial ad. The buttons forward rate, rank
 * and replay requests.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// over UI manager to handle the over game UI.
/// </summary>
public class OverUIManager : MonoBehaviour {

	public GameObject mNew;
	public tk2dTextMesh mBest;
	public tk2dTextMesh mScore;
	public tk2dSprite mMedal;
	public tk2dSprite gameOverTitle;
	
	public GameObject newRecordEffect;
	private GameManager gm;
	
	// Use this for initialization
	void Start () {
		gm = GameCommonVar.getGameManager();
	}

	void OnEnable()
	{
		updateUI();
	}
	
	private void updateUI()
	{
		GameManager gameManager = GameCommonVar.getGameManager();
		gameManager.enableGameUI(false);
		gameManager.enableShootButton(false);
		int score = gameManager.getScoreOfCurrentLevel();
		CharacterManager.CheckScoreToUnlockCharacter(score);
		// This is called once per enable, and its result sets both the marker and the title;
		// mNew's active state is read again later by the coroutine.
		if (gameManager.AddAndCheckIfNewRecordOfCurrentLevel())
		{
			mNew.SetActive(true);
			gameOverTitle.SetSprite("new_record");
		}
		else
		{
			mNew.SetActive(false);
			gameOverTitle.SetSprite("over_game");
		}
		 
		mBest.text = gameManager.getBestScoreOfCurrentLevel().ToString();
		
		// Steps 2, 3 and 4 map to medal3, medal2 and medal1; any other step, including 0 or 1,
		// gets medal4.
		int step = gameManager.getScoreStep();
		if (step == 2)
		{
			mMedal.SetSprite("over_medal3");
		}
		else if (step == 3)
		{
			mMedal.SetSprite("over_medal2");
		}
		else if (step == 4)
		{
			mMedal.SetSprite("over_medal1");
		}
		else 
		{
			mMedal.SetSprite("over_medal4");
		}
		
		// Starts at zero so the count-up in UpdateScoreAndPlaySound begins from nothing.
		mScore.text = string.Empty + 0;
	}
	
	void OnAnimationEnd()
	{ 
		int score = gm.getScoreOfCurrentLevel();
		// A score of zero or less never starts the coroutine, so neither the record effect nor the
		// ad is shown.
		if (score > 0)
		{
		    StartCoroutine(UpdateScoreAndPlaySound(score));	
		}
	}
	
	IEnumerator UpdateScoreAndPlaySound(int score)
	{
			int tmpScore = 0;
			int delta = 0;
			// For a score of 100, min is 5 and max is 10, and the integer Random.Range excludes
			// max, so each tick adds 5 to 9; for a score of 5, min is 0 and max is raised to 2,
			// giving 0 or 1, with 0 bumped to 1.
			int min = score / 20;
			int max = score / 10;
			if (max < 2)
			{
				max = 2;
			}
			while (tmpScore < score)
			{
				yield return new WaitForSeconds(0.1f);
				MasterAudio.PlaySound("score");
				delta = UnityEngine.Random.Range(min, max);
				if (delta == 0)
				{
					delta = 1;
				}
				
				// Trims the last step so the count lands exactly on the score and the loop ends.
				if (tmpScore + delta > score)
				{
					delta = score - tmpScore;
				}
				
				tmpScore += delta;
				if (tmpScore > score)
				{
					tmpScore = score;
				}
				mScore.text = tmpScore.ToString();
			}
			
			if (newRecordEffect != null && mNew.activeSelf)
			{
				newRecordEffect.SetActive(true);	
			}
			
			yield return new WaitForSeconds(0.1f);
			
			Ad.showInterstitialAD();
	}
	
	public void OnRateClick()
	{
		AndroidBridge.RateMe();
	}
	
	public void OnRankClick()
	{
		AndroidBridge.UpdateRank(GameCommonVar.getGameManager().getBestScoreOfCurrentLevel());
		AndroidBridge.ShowRank();
	}
	
	public void OnReplayClick()
	{
		// StartMain reads this flag on load to skip straight to the ready screen, then clears it.
		GameCommonVar.getGameManager().SetStartFromReplay(1);
		Application.LoadLevel("level1");
		if (newRecordEffect != null)
		{
			newRecordEffect.SetActive(false);
		}
	}
}
