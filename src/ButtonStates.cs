/// <summary>
/// The states a level button can be in: Opened, Closed, Completed or Our.
/// </summary>
public enum ButtonStates{
	Opened,
	Closed,
	Completed,
	Our
}
