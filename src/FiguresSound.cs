/*
 * Plays figure sound effects only when Sound.IsEnabled returns true. The place and remove clips
 * are chosen from PlaceFigure by the number of children named "Figure" under FiguresOnField.
 */
using UnityEngine;

public class FiguresSound : MonoBehaviour 
{

	public AudioClip[] PlaceFigure;
	public AudioClip HoldFigure;
	public AudioClip WrongPlace;
	
	# region служебные функции

	public int CalcFiguresOnBoard ()
	{
		GameObject FiguresOnField = GameObject.Find ("FiguresOnField");

		int FiguresCounter = 0;
		
		foreach (Transform child in FiguresOnField.transform)
		{
			if (child.name == "Figure") {FiguresCounter++;}
		}
		
		return FiguresCounter;
	}

	# endregion
	
	public void PlayHoldSound ()
	{
		if (Sound.IsEnabled()){ audio.PlayOneShot(HoldFigure); }
	}
	
	public void PlayWrongPlaceSound ()
	{
		if (Sound.IsEnabled()){ audio.PlayOneShot(WrongPlace); }
	}
	
	public void PlayPlaceSound ()
	{
		// With two figures on the board, PlaceFigure[2] plays.
		if (Sound.IsEnabled()){ audio.PlayOneShot(PlaceFigure[CalcFiguresOnBoard()]); }
	}
	
	public void PlayRemoveSound ()
	{
		if (Sound.IsEnabled()){ audio.PlayOneShot(PlaceFigure[CalcFiguresOnBoard()]); }
	}
}
