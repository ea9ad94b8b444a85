/*
 * Opens the LevelBuilder scene after a sound and a 0.5 second delay, but only when the
 * ConstructorOpen flag read in Start is set. Otherwise a press does nothing.
 */
using UnityEngine;
using System.Collections;

public class ShareButton : MonoBehaviour {

  public AudioClip OpenAnyLevel;
  public GameObject OpenedText, ShareText1, ShareText2;

  private bool ConstructorOpen;

  void Start() {
    ChechkConstuctorStatus();
  }
  public void TryOpenConstructor() {
    if (ConstructorOpen) StartCoroutine(OpenConstructorCoroutine());
    else {
      
    }
  }
  
  void ChechkConstuctorStatus() {
    // A missing key reads as 1, so the constructor is open by default.
    if (PlayerPrefs.GetInt("ConstructorOpen", 1) == 1) ConstructorOpen = true;
    else
      ConstructorOpen = false;
  }

  IEnumerator OpenConstructorCoroutine() {
    if (Sound.IsEnabled()) audio.PlayOneShot(OpenAnyLevel);
    yield return new WaitForSeconds(0.5F);
    Application.LoadLevel("LevelBuilder");
  }

}
