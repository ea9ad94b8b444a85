/*
 * Checks the built level and writes it to a text file in the persistent data folder, named after
 * the entered level name. SaveLevel checks, in order, the level count limit, an empty field, an
 * existing file and an empty name, and shows a message object for each. Only the last three stop
 * the save. The file holds ten lines of ten 0/1 digits, then the number of placed figures, then
 * one figure name per line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;

public class LevelBuildSaveLevel : MonoBehaviour {

    public GameObject MessageFieldClear;
    public GameObject MessageLevelNameIsClear;
    public GameObject MessageLevelExist;
    public GameObject MessageLevelSaved;
    public GameObject MessageToManyLevel;

    public GameObject LevelNameObject;
    public GameObject LevelBuildField;
    public GameObject FiguresOnField;
    /// <summary>
    /// Filled during SaveLevel from the children of FiguresOnField, and cleared afterwards by
    /// InitLevelSaveParams.
    /// </summary>
    public List<string> FiguresOnFieldNames;

    private string FileContent = string.Empty;

    private int FiguresCount = 0;
    /// <summary>
    /// The grid is read as 10 by 10 and indexed [x, y], so the fill matrix must be at least that
    /// size.
    /// </summary>
    private int XSize = 10;
    private int YSize = 10;

    public int CountSaveLevels()
    {
        string[] Files = Directory.GetFiles(Application.persistentDataPath + "/");
        return Files.Length;
    }

    public bool FileNameExist()
    {
        string FileName = LevelNameObject.GetComponent<Text>().text;
        if (File.Exists(Application.persistentDataPath + "/" + FileName))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sums every cell. The field counts as clear only when the sum is 0.
    /// </summary>
    public bool GameFieldIsClear()
    {
        bool Clear = true;
        int Sum = 0;
        int[,] GameFieldFill = LevelBuildField.GetComponent<LevelBuildField>().GameFieldFillMatrix;
        for (int y = 0; y < YSize; y++)
        {
            for (int x = 0; x < XSize; x++)
            {
                Sum = Sum + GameFieldFill[x, y];
            }
        }
        if (Sum > 0)
        {
            Clear = false;
        }
        return Clear;
    }

    public void SaveLevel()
    {
        // If too many levels were created;
        if (CountSaveLevels() >= 100)
        {
            MessageToManyLevel.SetActive(true);
        }

        // Finding level errors;
        if (GameFieldIsClear())
        {
            MessageFieldClear.SetActive(true);
            return;
        }

        if (FileNameExist())
        {
            MessageLevelExist.SetActive(true);
            return;
        }

        if (LevelNameObject.GetComponent<Text>().text == string.Empty)
        {
            MessageLevelNameIsClear.SetActive(true);
            return;
        }

        // Saving level to file
        string FileName = LevelNameObject.GetComponent<Text>().text;
        string FilePath = Application.persistentDataPath + "/" + FileName;

        int[,] GameFieldFill = LevelBuildField.GetComponent<LevelBuildField>().GameFieldFillMatrix;

        // Pasting field filling matrix
        for (int y = 0; y < YSize; y++)
        {
            for (int x = 0; x < XSize; x++)
            {
                int Fill = 0;
                // Cells are inverted on write: 0 is saved as 1, 1 is saved as 0, and any other
                // value is saved as 0. Example: a row starting 1,1,0 is written as "001...".
                if (GameFieldFill[x, y] == 0)
                {
                    Fill = 1;
                }
                if (GameFieldFill[x, y] == 1)
                {
                    Fill = 0;
                }
                FileContent = FileContent + Fill;
            }
            FileContent = FileContent + "\n";
        }

        //Pasting figures names
        foreach (Transform Figure in FiguresOnField.transform)
        {
            FiguresCount++;
            FiguresOnFieldNames.Add (Figure.gameObject.name);
        }

        FileContent = FileContent + FiguresCount.ToString() +"\n";
        
        foreach (string FigureName in FiguresOnFieldNames)
        {
            FileContent = FileContent + FigureName + "\n";
        }

        File.WriteAllText(FilePath, FileContent);

        //Reset all parameters;
        InitLevelSaveParams();

        //Play "SAVED" message.
        MessageLevelSaved.SetActive(true);
    }

    public void InitLevelSaveParams()
    {
        FileContent = string.Empty;
        FiguresCount = 0;
        FiguresOnFieldNames.Clear();
    }
}
