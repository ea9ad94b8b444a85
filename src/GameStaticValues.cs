/*
 * Holds static values shared across scenes, including a path under persistentDataPath.
 */
using UnityEngine;

public static class GameStaticValues
{
	public static int[,] GameFieldFilledCells;

	public static string CurrentLevelURI = Application.persistentDataPath + "/" + "777";
}
