/// <summary>
/// Marks a single level as either OwnLevel or BuildInLevel.
/// </summary>
public enum LevelType{
	OwnLevel,
	BuildInLevel	
}
