/*
 * Builds the level select scroll list when the scene awakes, using choices already stored in
 * StaticParams. It first picks the colour set and header for the selected pack, then reads how
 * many levels of that pack are completed, then sizes the scroll area and fills the container with
 * one button per level. Built-in packs get numbered levels whose state follows the completed
 * count. Own levels get one button per file in the persistent data folder. The order in Awake
 * matters because the builders use the chosen colours and the completed count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class LoadLevelList : MonoBehaviour {

public GameObject PackNumber;
public GameObject OurLevelGear;

public GameObject ButtonPrefab;
public GameObject ButtonsContainer;
public GameObject ScrollingContent;

public Color Pack1EnabledLevel, Pack1DisabledLevel, Pack1CompletedLevel;
public Color Pack2EnabledLevel, Pack2DisabledLevel, Pack2CompletedLevel;
public Color Pack3EnabledLevel, Pack3DisabledLevel, Pack3CompletedLevel;
public Color OwnPackEnabledLevel;
private int CompletedLevelNumber;
private Color EnabledLevelColor, DisabledLevelColor, CompletedLevelColor;

public int ButtonHeight;
/// <summary>
/// Used to size the built-in list. The button loop starts at 1 and stops before this value.
/// </summary>
private int LevelCount = 101;

  void Awake() {
    SetCurrentPackColors();
    LoadComletedLevelNumber();
    BuildLevelList();
  }

  void LoadComletedLevelNumber() {
    string ComlpeteLevelNumberName = "CompletedLevelNumber" + StaticParams.SelectedPack;
    // The key ends with the pack number, for example "CompletedLevelNumber2". PlayerPrefs returns
    // 0 for a missing key, so in a fresh pack only level 1 is opened.
    CompletedLevelNumber = PlayerPrefs.GetInt(ComlpeteLevelNumberName);
  }

  void SetCurrentPackColors() {
    if (StaticParams.SelectedPack == 1) {
      EnabledLevelColor = Pack1EnabledLevel;
      DisabledLevelColor = Pack1DisabledLevel;
      CompletedLevelColor = Pack1CompletedLevel;
    }
    if (StaticParams.SelectedPack == 2) {
      EnabledLevelColor = Pack2EnabledLevel;
      DisabledLevelColor = Pack2DisabledLevel;
      CompletedLevelColor = Pack2CompletedLevel;
    }
    if (StaticParams.SelectedPack == 3) {
      EnabledLevelColor = Pack3EnabledLevel;
      DisabledLevelColor = Pack3DisabledLevel;
      CompletedLevelColor = Pack3CompletedLevel;
    }
    // Own levels use pack 0, which matches none of the branches above. Only the enabled colour is
    // set for them, and the other two keep their default value.
    if (StaticParams.CurrentLevelListType == LevelListType.OwnLevels) {
      EnabledLevelColor = OwnPackEnabledLevel;
    }

    // Built-in lists show the pack number in the pack's completed colour. Own lists hide the
    // number and show the gear instead.
    if (StaticParams.CurrentLevelListType == LevelListType.BuildInLevels) {
      PackNumber.GetComponent<Text>().text = StaticParams.SelectedPack.ToString();
      PackNumber.GetComponent<Text>().color = CompletedLevelColor;

    }
    if (StaticParams.CurrentLevelListType == LevelListType.OwnLevels) {
      PackNumber.SetActive(false);
      OurLevelGear.SetActive(true);
    }



  }

  void BuildLevelList() {
    if (StaticParams.CurrentLevelListType == LevelListType.BuildInLevels) BuildInternalLevelList();
    if (StaticParams.CurrentLevelListType == LevelListType.OwnLevels) BuildOwnLevelList();
  }

  void BuildOwnLevelList() {

    int ownLevels = CountSaveLevels();

    // The width is fixed at 700, and the height is rows times ButtonHeight plus a fixed 518. The
    // content is then placed at y = -height/2 + 960. For example, ButtonHeight 100 with 5 files
    // gives a height of 1018 and y = 451.
    ScrollingContent.GetComponent<RectTransform>().sizeDelta = new Vector2(700, ButtonHeight * ownLevels + 518);
    ButtonsContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(700, ButtonHeight * ownLevels);
    ScrollingContent.GetComponent<RectTransform>().localPosition = new Vector3(0, -ScrollingContent.GetComponent<RectTransform>().sizeDelta.y / 2 + 960, 0);

    // Each button gets its position in this listing as its number, and that number later picks the
    // file to delete, so both steps rely on the same listing order.
    string[] LevelNames = Directory.GetFiles(Application.persistentDataPath + "/");

    for (int i = 0; i < ownLevels; i++) {
      GameObject NewLevelButton = Instantiate(ButtonPrefab) as GameObject;
      NewLevelButton.transform.SetParent(ButtonsContainer.transform, false);
      // The label is the file name with its folder and extension removed.
      NewLevelButton.transform.FindChild("Button").GetComponent<SelectlevelButton>().SetupButton(ButtonStates.Our, Path.GetFileNameWithoutExtension(LevelNames[i]), EnabledLevelColor, i);

    }





  }

  void BuildInternalLevelList() {
    ScrollingContent.GetComponent<RectTransform>().sizeDelta = new Vector2(700, ButtonHeight * LevelCount + 518);
    ButtonsContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(700, ButtonHeight * LevelCount);
    ScrollingContent.GetComponent<RectTransform>().localPosition = new Vector3(0, -ScrollingContent.GetComponent<RectTransform>().sizeDelta.y / 2 + 960, 0);
    for (int i = 1; i < LevelCount; i++) {



      GameObject NewLevelButton = Instantiate(ButtonPrefab) as GameObject;
      NewLevelButton.transform.SetParent(ButtonsContainer.transform, false);

      // Exactly one of these three cases applies. With CompletedLevelNumber 3, levels 1 to 3 are
      // Completed, level 4 is Opened and levels 5 onward are Closed.
      if (i <= CompletedLevelNumber)
        NewLevelButton.transform.FindChild("Button").GetComponent<SelectlevelButton>().SetupButton(ButtonStates.Completed, Localisation.GetString("level") + " " + i.ToString(), CompletedLevelColor, i);

      if (i == CompletedLevelNumber + 1)
        NewLevelButton.transform.FindChild("Button").GetComponent<SelectlevelButton>().SetupButton(ButtonStates.Opened, Localisation.GetString("level") + " " + i.ToString(), EnabledLevelColor, i);

      if (i > CompletedLevelNumber + 1)
        NewLevelButton.transform.FindChild("Button").GetComponent<SelectlevelButton>().SetupButton(ButtonStates.Closed, Localisation.GetString("level") + " " + i.ToString(), DisabledLevelColor, i);

    }

  }

  /// <summary>
  /// Counts every file in the folder, whatever its kind.
  /// </summary>
  public int CountSaveLevels() {
    string[] LevelNames = Directory.GetFiles(Application.persistentDataPath + "/");
    return LevelNames.Length;
  }

}
