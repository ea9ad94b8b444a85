/*
 * Handles the main menu buttons. Each pack opener stores the list type and pack number in
 * StaticParams, plays its canvas transition and sound, and loads the SelectLevel scene 1.2 seconds
 * later. The level list in that scene reads those stored values. Escape plays a back sound and
 * then shows the exit message.
 */
using UnityEngine;
using System.Collections;

public class MainMenuNavigation : MonoBehaviour {

  public GameObject ExitMessage;

  public AudioClip OpenWorld1;
  public AudioClip OpenWorld2;
  public AudioClip OpenWorld3;

  public AudioClip BackButton;

  public GameObject MainCanvas;

  void Update() {

    // Each press starts its own coroutine. Only the activeSelf check inside decides whether
    // anything happens.
    if (Input.GetKeyDown(KeyCode.Escape)) StartCoroutine(ReturnBackCoroutine());
  }

  public void OpenPack1() {
    StaticParams.CurrentLevelListType = LevelListType.BuildInLevels;
    StaticParams.SelectedPack = 1;
    MainCanvas.animation.Play("OpenLevelPack");
    StartCoroutine(OpenLevelPack());
    if (Sound.IsEnabled()) audio.PlayOneShot(OpenWorld1);
  }

  public void OpenPack2() {
    StaticParams.CurrentLevelListType = LevelListType.BuildInLevels;
    StaticParams.SelectedPack = 2;
    MainCanvas.animation.Play("OpenLevelPack2");
    StartCoroutine(OpenLevelPack());
    if (Sound.IsEnabled()) audio.PlayOneShot(OpenWorld2);
  }

  public void OpenPack3() {
    StaticParams.CurrentLevelListType = LevelListType.BuildInLevels;
    StaticParams.SelectedPack = 3;
    MainCanvas.animation.Play("OpenLevelPack3");
    StartCoroutine(OpenLevelPack());
    if (Sound.IsEnabled()) audio.PlayOneShot(OpenWorld3);
  }

  IEnumerator OpenLevelPack() {

    // The delay lets the transition animation play before the scene changes.
    yield return new WaitForSeconds(1.2F);

    Application.LoadLevel("SelectLevel");
  }
  IEnumerator ReturnBackCoroutine() {
    // If the exit message is already visible, Escape does nothing.
    if (ExitMessage.activeSelf == false) {
      if (Sound.IsEnabled()) audio.PlayOneShot(BackButton);
      yield return new WaitForSeconds(0.5F);
      ExitMessage.SetActive(true);
    }
  }

  public void OpenOurLevels() {
    StaticParams.CurrentLevelListType = LevelListType.OwnLevels;
    // Pack 0 marks the own-levels list. It also selects the scroll position key
    // "PositionForPack0".
    StaticParams.SelectedPack = 0;
	MainCanvas.animation.Play("OpenOurLevels");
    StartCoroutine(OpenLevelPack());
		
        if (Sound.IsEnabled()) audio.PlayOneShot(OpenWorld3);
  }
}
