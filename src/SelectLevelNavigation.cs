/*
 * Drives the level select scene's pack buttons, back button and delete dialog. Switching packs
 * stores the list type and pack, resets both level numbers to 1, hides the canvas for 0.4 seconds
 * and reloads SelectLevel so the list is rebuilt.
 */
using UnityEngine;
using System.Collections;

public class SelectLevelNavigation : MonoBehaviour {

	public AudioClip BackButton;
	public GameObject DeleteMessage;
	public GameObject Canvas;

	public void OpenLevelDeleteMessage () 
		{
		DeleteMessage.SetActive (true);
		}

	public void OpenPack1() {
		StaticParams.CurrentLevelListType = LevelListType.BuildInLevels;
		StaticParams.SelectedPack = 1;
		// With both numbers equal, ScrollingContent restores the saved position for the new pack
		// instead of jumping to a level.
		StaticParams.LastSelectedLevelNumber = 1;
		StaticParams.LevelNumber = 1;

		StartCoroutine(OpenPackCorutine());
    
	}

	public void OpenPack2 () {
		StaticParams.CurrentLevelListType = LevelListType.BuildInLevels;
		StaticParams.SelectedPack = 2;
		StaticParams.LastSelectedLevelNumber = 1;
		StaticParams.LevelNumber = 1;
		StartCoroutine(OpenPackCorutine());}

	public void OpenPack3 () {
		StaticParams.CurrentLevelListType = LevelListType.BuildInLevels;
		StaticParams.SelectedPack = 3;
		StaticParams.LastSelectedLevelNumber = 1;
		StaticParams.LevelNumber = 1;
		StartCoroutine(OpenPackCorutine());
      }

	public void OpenOurLevels() {
		StaticParams.CurrentLevelListType = LevelListType.OwnLevels;
		StaticParams.SelectedPack = 0;
		StaticParams.LastSelectedLevelNumber = 1;
		StaticParams.LevelNumber = 1;
        StartCoroutine(OpenPackCorutine());
	}

  public void BackButtpn() {
    StartCoroutine(PushBackButton());
  }

  IEnumerator PushBackButton() {
    if (Sound.IsEnabled()) audio.PlayOneShot(BackButton);

    // The wait lets the back sound play before the main menu loads.
    yield return new WaitForSeconds(0.7F);

    Application.LoadLevel("MainMenu");
  }

	IEnumerator OpenPackCorutine () {
		
		Canvas.animation.Play ("HideLevelSelect");
		// The wait lets the hide animation play before the scene reloads.
		yield return new WaitForSeconds (0.4F);

		Application.LoadLevel ("SelectLevel");
	
	}

}
