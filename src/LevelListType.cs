/// <summary>
/// Says which list of levels is meant: OwnLevels or BuildInLevels.
/// </summary>
public enum LevelListType {
	OwnLevels,
	BuildInLevels
}
