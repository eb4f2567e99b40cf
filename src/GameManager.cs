using UnityEngine;

/// <summary>
/// Holds the run: its score, its end, the run's UI and the axe throw. The best score and the
/// replay flag are kept in PlayerPrefs.
/// </summary>
public class GameManager : MonoBehaviour {
	private const string KEY_BEST_SCORE = "best_score_level1";
	private const string KEY_START_FROM_REPLAY = "start_from_replay";

	public GameObject character;
	public GameObject gameUI;
	public GameObject overUI;
	public TouchController touchController;
	public Transform axePrefab;
	public float axeSpeed = 20f;

	private int score = 0;
	private bool isOver = false;

	public void enableGameUI(bool enable){
		gameUI.SetActive(enable);
	}

	public void enableShootButton(bool enable){
		touchController.buttons[0].gameObject.SetActive(enable);
	}

	public void NotifyGameStartButtonClick(){
		score = 0;
		isOver = false;
	}

	public void AddScore(int points){
		score += points;
	}

	public int getScoreOfCurrentLevel(){
		return score;
	}

	/// <summary>
	/// One step for each 1000 points, at most 4.
	/// </summary>
	public int getScoreStep(){
		return Mathf.Min(score / 1000, 4);
	}

	public int getBestScoreOfCurrentLevel(){
		return PlayerPrefs.GetInt(KEY_BEST_SCORE, 0);
	}

	public bool AddAndCheckIfNewRecordOfCurrentLevel(){
		if (score <= getBestScoreOfCurrentLevel()){
			return false;
		}
		PlayerPrefs.SetInt(KEY_BEST_SCORE, score);
		return true;
	}

	public void SetStartFromReplay(int replay){
		PlayerPrefs.SetInt(KEY_START_FROM_REPLAY, replay);
	}

	public bool IsStartFromReplay(){
		return PlayerPrefs.GetInt(KEY_START_FROM_REPLAY, 0) == 1;
	}

	/// <summary>
	/// The character died: the run ends once, with control off, the dead sound and the over screen.
	/// </summary>
	public void OnCharacterDied(){
		if (isOver){
			return;
		}
		isOver = true;
		character.GetComponent<RaycastCharacterController>().controllerActive = false;
		LevelSound.playDeadSound();
		overUI.SetActive(true);
	}

	/// <summary>
	/// The axe button's click: an axe flies forward from the character.
	/// </summary>
	private void OnShootClick(){
		Transform axe = PathologicalGames.PoolManager.Pools["SpritPool"].Spawn(axePrefab);
		axe.position = GameCommonVar.findMario().transform.position;
		axe.rigidbody.velocity = Vector3.right * axeSpeed;
	}
}
