/*
 * Each time the object is enabled, plays the message clip if sound is on.
 */
using UnityEngine;

public class LevelBuildPlayMessageSound : MonoBehaviour {

	public AudioClip MessageSound;

	void OnEnable()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot(MessageSound);			
		}

	}
}
