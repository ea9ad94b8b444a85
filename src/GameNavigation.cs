/*
 * Escape or ReturnBack plays the back sound and, half a second later, shows ExitMessage, but only
 * if neither WinMessage nor ExitMessage is showing when it is triggered.
 */
using UnityEngine;
using System.Collections;

public class GameNavigation : MonoBehaviour 
{
	public GameObject WinMessage;
	public GameObject ExitMessage;

	public AudioClip BackButton;
	
	void Update () 
	{
		if ( Input.GetKeyDown( KeyCode.Escape ) )
		{ 
			if (WinMessage.activeSelf == false &&  ExitMessage.activeSelf == false )
			{ StartCoroutine(ReturnBackCoroutine()); }
		}
	}

	public void ReturnBack ()
	{
		if (WinMessage.activeSelf == false &&  ExitMessage.activeSelf == false )
		{ StartCoroutine(ReturnBackCoroutine()); }
	}

	private IEnumerator ReturnBackCoroutine ()
	{
		if (Sound.IsEnabled()){ audio.PlayOneShot(BackButton); }
		yield return new WaitForSeconds (0.5f);
		ExitMessage.SetActive( true);
	}
}
