/*
 * Fades an AudioSource to silence over FadeTime seconds, one step per frame, then stops it.
 */
using UnityEngine;
using System.Collections;

public static class AudioFadeOut{
	public static IEnumerator FadeOut (AudioSource audioSource, float FadeTime){
		float startVolume = audioSource.volume;

		while (audioSource.volume > 0) {
			audioSource.volume -= startVolume * Time.deltaTime / FadeTime;
			yield return null;
		}

		audioSource.Stop ();
		// Restores the volume so the source plays at full level next time.
		audioSource.volume = startVolume;
	}
}
