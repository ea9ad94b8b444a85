/*
 * Places the level list scroll content when the scene starts and keeps its position per pack in
 * PlayerPrefs. It saves the position again when the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollingContent : MonoBehaviour {

/// <summary>
/// Set when the component is created, so the key uses the pack selected at that moment.
/// </summary>
private string PackPositionName = "PositionForPack" + StaticParams.SelectedPack;

	// Use this for initialization
	void Start () {
		SetPosition();
	}

  void OnDestroy() {
    SaveCurrentPosition();
  }

  public void SetPosition() {
    // A level number above the last selected one makes the list jump to that level and store the
    // new position. Otherwise the saved position is restored.
    if (StaticParams.LevelNumber > StaticParams.LastSelectedLevelNumber) {
      SetPositionToLevel();
      SaveCurrentPosition();
    }
    else 
      LoadSavedPosition();
  }

  void SaveCurrentPosition() {

    Debug.Log ("Сохраняю:" + gameObject.GetComponent<RectTransform>().position.y);
    
    // Stores the local y, while the log line above prints the world y.
    PlayerPrefs.SetFloat(PackPositionName, gameObject.GetComponent<RectTransform>().localPosition.y);
  }

  void LoadSavedPosition() {
    // A stored 0, or a missing key that reads as 0, leaves the position unchanged.
    if (PlayerPrefs.GetFloat(PackPositionName) != 0)
    gameObject.GetComponent<RectTransform>().localPosition = new Vector3(
      gameObject.GetComponent<RectTransform>().localPosition.x,
      PlayerPrefs.GetFloat(PackPositionName),
      gameObject.GetComponent<RectTransform>().localPosition.z
      );
  }
  
  void SetPositionToLevel() {

    float Max = 6874;
    float Min = -6874;

    Debug.Log("CurPos" + (StaticParams.LevelNumber / 100F).ToString());

    // Passes Min, Max and the level number divided by 100. For example, level 50 passes 0.5.
    float CurPos = ValueNormaliser.GetDiapasonValue(Min, Max, StaticParams.LevelNumber / 100F);
    Debug.Log (CurPos.ToString());
	gameObject.GetComponent<RectTransform>().localPosition = new Vector3(
		gameObject.GetComponent<RectTransform>().localPosition.x,
		CurPos,
		gameObject.GetComponent<RectTransform>().localPosition.z
      );
  }


}
