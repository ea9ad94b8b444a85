/*
 * Runs one button of the level select list. The list builder calls SetupButton to set the label,
 * colour, level number and state markers. A click either opens the level in the Game scene after a
 * sound, or marks the level for deletion and opens the confirm dialog.
 */
using UnityEngine;
using System.Collections;

public class SelectlevelButton : MonoBehaviour {

	public AudioClip OpenAnyLevel;

	public GameObject CheckIcon;
	public GameObject ButtonText;
	public GameObject DeleteButton;

	/// <summary>
	/// For built-in levels this is the level number. For own levels it is the file's index in the
	/// folder listing.
	/// </summary>
	int LevelNumber;
	int PackNumber;

  public void SetupButton (ButtonStates ButtonState, string ButtonName, Color ButtonColor, int levelNumber) {
    this.LevelNumber = levelNumber;
	ButtonText.GetComponent<UnityEngine.UI.Text>().text = ButtonName;
	transform.GetComponent<UnityEngine.UI.Image>().color = ButtonColor;
    

    //Заблокированные кнопки
    if (ButtonState == ButtonStates.Closed) {
		// Only the Button component is disabled, so a closed level keeps its look but ignores
		// clicks.
		transform.GetComponent<UnityEngine.UI.Button>().enabled = false;
    }

	//Для открытой кнопки отдельного кода нет
    if (ButtonState == ButtonStates.Opened) {}

    //Для пройденного уровня
    if (ButtonState == ButtonStates.Completed) {
	CheckIcon.SetActive(true);
    }

    //Для своих уровней
    if (ButtonState == ButtonStates.Our) {
		DeleteButton.SetActive (true);
    }
  }


#region ОткрытиеУровней

	public void DeleteLevel () 
		{
		// SelectLevelDeleteLevel reads this to choose which file to delete.
		StaticParams.LevelForDelete = this.LevelNumber;

		GameObject.Find ("Scripts").GetComponent<SelectLevelNavigation>().OpenLevelDeleteMessage();
		}

  public void OpenGame () {
    StartCoroutine(OpenGameCoroutine());
  }

  IEnumerator OpenGameCoroutine() {
    if (Sound.IsEnabled()) audio.PlayOneShot(OpenAnyLevel);
    // The wait lets the sound play before the scene changes.
    yield return new WaitForSeconds(0.7F);
    // Both branches store the same number as LevelNumber and LastSelectedLevelNumber and differ
    // only in level type. While those two stay equal, the list restores its saved scroll position.
    if (StaticParams.CurrentLevelListType == LevelListType.BuildInLevels) {
      StaticParams.CurrentLevelType = LevelType.BuildInLevel;
      StaticParams.LevelNumber = this.LevelNumber;
      StaticParams.LastSelectedLevelNumber = this.LevelNumber;
      Application.LoadLevel("Game");
    }
    if (StaticParams.CurrentLevelListType == LevelListType.OwnLevels) {
      StaticParams.CurrentLevelType = LevelType.OwnLevel;
      StaticParams.LevelNumber = this.LevelNumber;
      StaticParams.LastSelectedLevelNumber = this.LevelNumber;
      Application.LoadLevel("Game");
    }
  }
#endregion
}
