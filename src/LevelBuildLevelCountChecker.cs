/*
 * On scene start, shows the too-many-levels message when the persistent data folder already holds
 * 100 or more files. GoToMainMenu loads the main menu scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LevelBuildLevelCountChecker : MonoBehaviour
{
    public GameObject ToManyLevelMessage;

    private void Start()
    {        
        if (CountSaveLevels() >= 100)
        {
            ToManyLevelMessage.SetActive(true);
        }
    }

    public int CountSaveLevels()
    {
        string[] Files = Directory.GetFiles(Application.persistentDataPath + "/");
        return Files.Length;
    }

    public void GoToMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
}
