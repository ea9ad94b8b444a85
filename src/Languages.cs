/// <summary>
/// The languages a text can be set up for: English or Russian.
/// </summary>
public enum Languages {
	English,
	Russian
}
