using UnityEngine;

/// <summary>
/// Shows a character's health; CharacterHealth tells it each change.
/// </summary>
public class CALVIVO_HealthyUI : MonoBehaviour {
	public tk2dTextMesh lifeText;

	protected virtual void Start(){
	}

	public virtual void AnimateHealthChange(int from, int to){
		lifeText.text = to.ToString();
	}
}
