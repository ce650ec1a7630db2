using System.Collections;
using UnityEngine;

public static class FadeAudioSource
{
	// Moves the volume in a straight line from its value now to targetVolume over duration
	// seconds, one step a frame, and ends exactly at targetVolume.
	public static IEnumerator StartFade(AudioSource audioSource, float duration, float targetVolume)
	{
		float currentTime = 0;
		float start = audioSource.volume;
		while (currentTime < duration)
		{
			currentTime += Time.deltaTime;
			audioSource.volume = Mathf.Lerp(start, targetVolume, currentTime / duration);
			yield return null;
		}
	}
}
