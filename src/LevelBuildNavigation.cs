/*
 * Plays the clear, OK and no button sounds when Sound.IsEnabled() returns true. GoBack returns to
 * the main menu through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class LevelBuildNavigation : MonoBehaviour {

	public AudioClip BackButton;
	public AudioClip OkButton;
	public AudioClip ClearLevel;

	public void TapClearLevelButton()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot (ClearLevel);		
		}
	}
	public void TapOkButton()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot (OkButton);		
		}
	}
	public void TapNoButton()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot (BackButton);		
		}
	}
	public void GoBack()
	{
		StartCoroutine (GoBackCoroutine ());
	}
	IEnumerator GoBackCoroutine()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot (BackButton);		
		}
		// The half-second wait lets the back sound be heard before the main menu scene replaces
		// this one.
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel ("MainMenu");
	}
}
