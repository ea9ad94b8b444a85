/*
 * Plays the clips for holding, placing, removing or wrongly placing a figure through the attached
 * audio source. Each method does nothing when Sound.IsEnabled() returns false.
 */
using UnityEngine;

public class LevelBuilderFiguresSound : MonoBehaviour {
	
	public AudioClip PlaceFigure;
	public AudioClip RemoveFigure;
	public AudioClip HoldFigure;
	public AudioClip WrongPlace;

	public void PlayHoldSound()
	{
		if (Sound.IsEnabled()) 
		{		
			audio.PlayOneShot(HoldFigure);
		}
	}
	public void PlayWrongPlaceSound()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot(WrongPlace);
		}
	}
	public void PlayPlaceSound()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot(PlaceFigure);
		}
	}
	public void PlayRemoveSound()
	{
		if (Sound.IsEnabled())
		{
			audio.PlayOneShot(RemoveFigure);
		}
	}
}
