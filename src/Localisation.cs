/*
 * The game's texts by key: the placeholder of the level name, the word before a level's number,
 * the five congratulations on a solved puzzle and the message at the end of a pack.
 */
using System.Collections.Generic;

public static class Localisation {

	static Dictionary<string, string> Strings = new Dictionary<string, string> {
		{ "levelname", "Level name" },
		{ "level", "Level" },
		{ "puzzlesolved0", "Well done!" },
		{ "puzzlesolved1", "Great job!" },
		{ "puzzlesolved2", "Puzzle solved!" },
		{ "puzzlesolved3", "Excellent!" },
		{ "puzzlesolved4", "Brilliant!" },
		{ "packcomplete", "You have solved every puzzle of this pack!" }
	};

	public static string GetString (string key) {
		return Strings[key];
	}
}
