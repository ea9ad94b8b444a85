/*
 * On start, shows in its Text how many files the persistent data folder holds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class OwnLevelCount : MonoBehaviour {
  void Start() {
    gameObject.GetComponent<Text>().text = CountSaveLevels().ToString();
  }

  public int CountSaveLevels() {
    string[] LevelNames = Directory.GetFiles(Application.persistentDataPath + "/");
    return LevelNames.Length;
  }
}
