/*
 * Each time it is enabled, polls every 0.2 s until MasterAudio reports its sounds ready, then
 * plays soundClip; disabling stops that sound.
 */
using UnityEngine;
using System.Collections;


public class SoundAutoPlay : MonoBehaviour {

	public string soundClip;

	private IEnumerator checkAndPlaySound()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.2f);
			if(MasterAudio.SoundsReady)
			{
				break;
			}
		}
		MasterAudio.PlaySound(soundClip);
	}


	void OnEnable()
	{
		StartCoroutine(checkAndPlaySound());
	}

	void OnDisable()
	{
		MasterAudio.StopAllOfSound(soundClip);
	}
}
