using UnityEngine;

/// <summary>
/// On the character's body: plays the current character's clips.
/// </summary>
public class MarioAnimator : MonoBehaviour {
	public void playHit(){
		GetComponent<tk2dSpriteAnimator>().Play(CharacterManager.getCharacterClip(CharacterManager.getCurrentCharacter(), "hit"));
	}
}
