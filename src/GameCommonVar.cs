using UnityEngine;

/// <summary>
/// Scene objects looked up once and cached; a level load leaves the cache stale, and a stale
/// entry compares equal to null, so it is looked up again.
/// </summary>
public class GameCommonVar {
	private static GameManager sGameManager;
	private static IslandHealthy sCharacterHealth;
	private static GameObject sMario;
	private static GameObject sMainCamera;

	public static GameManager getGameManager(){
		if (sGameManager == null){
			sGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		}
		return sGameManager;
	}

	public static IslandHealthy getCharacterHealth(){
		if (sCharacterHealth == null){
			sCharacterHealth = getGameManager().character.GetComponent<IslandHealthy>();
		}
		return sCharacterHealth;
	}

	public static GameObject findMario(){
		if (sMario == null){
			sMario = Util.GetTransform(getGameManager().character.transform, "Mario").gameObject;
		}
		return sMario;
	}

	public static TouchController getTouchController(){
		return getGameManager().touchController;
	}

	public static GameObject getMainCamera(){
		if (sMainCamera == null){
			sMainCamera = GameObject.Find("Main Camera");
		}
		return sMainCamera;
	}

	public static void reset(){
		sGameManager = null;
		sCharacterHealth = null;
		sMario = null;
		sMainCamera = null;
	}
}
