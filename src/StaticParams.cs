/*
 * Holds static state shared between scenes: the current level type and list mode, the selected
 * pack and level numbers, and the resource path prefix for level files.
 */
using UnityEngine;

/// <summary>
/// Static fields keep their values across Application.LoadLevel calls, so WinMessage sees the same
/// pack and level after a reload.
/// </summary>
public static class StaticParams {

	//тип текущего уровня (основной тип уровня или уровень выбранного пакета)
	public static LevelType CurrentLevelType;

	//текущий режим (Обычный или продвинутый)
	public static LevelListType CurrentLevelListType;

	/// <summary>
	/// необходимо ли удалить уровень
	/// </summary>
	public static int LevelForDelete;

	/// <summary>
	/// идентификатор пакета, из которого был выбран уровень
	/// </summary>
	public static int SelectedPack = 1;

	/// <summary>
	/// идентификатор последнего пройденного уровня
	/// </summary>
	public static int LevelNumber = 2;

	/// <summary>
	/// идентификатор последнего выбронного уровня в пакете
	/// </summary>
	public static int LastSelectedLevelNumber = 1;

	/// <summary>
	/// префикс файла с уровнями
	/// </summary>
	public static string LevelPath = "Levels/Pack";
}
