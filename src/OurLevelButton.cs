/*
 * Colours and gates the own-levels button by the ConstructorOpen flag, which is read once in
 * Start. When the flag is set, a press asks MainMenuNavigation on the "Scripts" object to open own
 * levels. Otherwise the share button shakes.
 */
using UnityEngine;

public class OurLevelButton : MonoBehaviour {

  public GameObject LevelCompleteGround;

  public Color OpenedColor, CompleteLevelOpenedColor;

  private bool ConstructorOpen;

  void Start() {
    ChechkConstuctorStatus();
    ChangeButtonColor();
  }
  public void TryOpenOurLevelList() {
    if (ConstructorOpen)

      GameObject.Find("Scripts").GetComponent<MainMenuNavigation>().OpenOurLevels();
    else
      ShakeShareButton();
  }

  void ChangeButtonColor() {
    // In the closed state the colours set on the prefab stay as they are.
    if (ConstructorOpen) {
      gameObject.GetComponent<UnityEngine.UI.Image>().color = OpenedColor;
      LevelCompleteGround.GetComponent<UnityEngine.UI.Image>().color = CompleteLevelOpenedColor;
    }
  }

  void ChechkConstuctorStatus() {
    // A missing key reads as 1, so the constructor counts as open unless another value is stored.
    if (PlayerPrefs.GetInt("ConstructorOpen", 1) == 1) ConstructorOpen = true;
    else
      ConstructorOpen = false;
  }

  public void ShakeShareButton() {
    transform.parent.animation.Play("ShakeShareButton");
  }

}
