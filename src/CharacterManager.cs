/*
 * Static registry of the three playable characters. It tracks the selected character and keeps
 * unlock flags in PlayerPrefs under each enum name. It unlocks characters from a run's score and
 * resizes a player object's collision and animation to fit a character. The normal character is
 * never locked and is the fallback for unknown values.
 */
using System.Collections.Generic;
using UnityEngine;
public class CharacterManager{
	
	public enum Character
	{
		normal = 0, red = 1, blue = 2
	}
	/// <summary>
	/// Matches the three values of Character.
	/// </summary>
	public const int sCharacterCount = 3;
	//keys
	private static string KEY_CHARACTER_NORMAL = "normal";//0
	private static string KEY_CHARACTER_RED = "red";//1
	private static string KEY_CHARACTER_BLUE = "blue";//2
	
	public static Character sCurrentCharacter = Character.normal;//0:normal; 1:red; 2:blue
	
	public static int sCurrentIndex = 0;
	
	/// <summary>
	/// The lock check and unlock read character.ToString() rather than this map, which yields the
	/// same strings as these keys.
	/// </summary>
	public static Dictionary<CharacterManager.Character,string> mCharacterKey = new Dictionary<CharacterManager.Character,string>();
	
	static CharacterManager()
	{
		mCharacterKey.Add(CharacterManager.Character.normal,KEY_CHARACTER_NORMAL);
		mCharacterKey.Add(CharacterManager.Character.red,KEY_CHARACTER_RED);
		mCharacterKey.Add(CharacterManager.Character.blue,KEY_CHARACTER_BLUE);
	}
	
	public static bool IsCharacterLock(CharacterManager.Character character){
		
		// With DebugConfig.DEBUG set, every character counts as unlocked.
		if (DebugConfig.DEBUG || character == CharacterManager.Character.normal){
			return false;
		}
		
		// A missing key reads as 0, so a character stays locked until UnlockCharacter has written
		// 1.
		return PlayerPrefs.GetInt(character.ToString(),0) == 0;
	}
	
	public static void UnlockCharacter(CharacterManager.Character character){
		if (character == CharacterManager.Character.normal){
			return ;
		}
		PlayerPrefs.SetInt(character.ToString(),1);
	}
	
	/// <summary>
	/// Cycles normal, red, blue and back to normal; any other value falls back to normal.
	/// </summary>
	public static CharacterManager.Character getNextCharacter(CharacterManager.Character character)
	{
		switch(character)
		{
		case CharacterManager.Character.normal:
			return CharacterManager.Character.red;
		case CharacterManager.Character.red:
			return CharacterManager.Character.blue;
		case CharacterManager.Character.blue:
			return CharacterManager.Character.normal;
		}
		return CharacterManager.Character.normal;
	}

	public static void CheckScoreToUnlockCharacter(int score)
	{
		// (int)Character.red * 2000 is 1 * 2000 = 2000, matching getCharacterScore; a score of
		// 6500 unlocks both red and blue.
		if (score >= (int)Character.red * 2000){
			UnlockCharacter(Character.red);
		}
		if (score >= 6000){
			UnlockCharacter(Character.blue);
		}
	}

	public static int getCharacterScore(CharacterManager.Character character)
	{
		switch (character) {
		default:
		case Character.normal:
			return 0;
		case Character.red:
			return 2000;
		case Character.blue:
			return 6000;
		}
	}

	/// <summary>
	/// Builds a tk2d clip name from the character's prefix and a state, so red with "run" gives
	/// "island_red_run".
	/// </summary>
	public static string getCharacterClip (CharacterManager.Character character, string state){
		string ret = null;
		switch (character){
		default:
		case Character.normal:
			ret = "island_";
			break;
		case Character.red:
			ret = "island_red_";
			break;
		case Character.blue:
			ret = "island_blue_";
			break;
		}
		return ret + state;
	}

	public static void setCurrentCharacter(CharacterManager.Character character)
	{
		sCurrentCharacter = character;

	}

	public static CharacterManager.Character getCurrentCharacter()
	{
		return sCurrentCharacter;
	}

	/// <summary>
	/// Red and blue get a taller, wider hit capsule (2.2 by 0.6 against 1.6 by 0.5) placed lower,
	/// and longer feet rays; any other value keeps the normal sizes.
	/// </summary>
	public static void changeCharacterUI(GameObject obj, Character character)
	{
		float minY = -0.3689651f;
		float radius = 0.5f;
		float height = 1.6f;
		float feetDistance = 0.83f;
		switch (character) {
		case Character.red:
		case Character.blue:
			height = 2.2f;
			radius = 0.6f;
			minY = -0.536552f;
			feetDistance = 1.25f;
			break;
		default:
			break;
		}
		RaycastCharacterController rcc = obj.GetComponent<RaycastCharacterController>();
		if (rcc != null){
			foreach(RaycastCollider rc in rcc.feetColliders){
				rc.distance = feetDistance;
			}
		}
		Transform hitBox = Util.GetTransform(obj.transform, "HitBox");
		if (hitBox != null){
			hitBox.localPosition = new Vector3(hitBox.localPosition.x, minY, hitBox.localPosition.z);
			CapsuleCollider cc = hitBox.GetComponent<CapsuleCollider>();
			if (cc != null){
				cc.height = height;
				cc.radius = radius;
			}
		}
		// The run clip follows the current character, not the argument, so callers set the current
		// character first; obj needs a tk2dSpriteAnimator among its children.
		tk2dSpriteAnimator sa = obj.GetComponentInChildren<tk2dSpriteAnimator>();
		sa.Stop();
		sa.Play(getCharacterClip(getCurrentCharacter(),"run"));
	}
}
