/*
 * Plays the new-game clip once when the scene starts, if sound is enabled.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour 
{
	public AudioClip StartNewGame;
	
	# region подписка
	
	void Start () 
	{
		if (Sound.IsEnabled()){ audio.PlayOneShot(StartNewGame); }	
	}

	# endregion
}
