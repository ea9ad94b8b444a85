using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>Starts the player as a user does, in a data folder of its own, and returns what it printed.</summary>
public class PlayerRun {
	public const string Menu = "wait 2.1; ";
	public readonly string Data = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));

	public PlayerRun() {
		Directory.CreateDirectory(Path.Combine(Data, "levels"));
	}

	public string Prefs {
		get { return File.ReadAllText(Path.Combine(Data, "prefs.txt")); }
		set { File.WriteAllText(Path.Combine(Data, "prefs.txt"), value.Replace("; ", "\n") + "\n"); }
	}

	public string Level(string name) {
		return Path.Combine(Data, "levels", name);
	}

	/// <summary>Commands are separated by "; ".</summary>
	public string Run(string commands) {
		var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" --data \"" + Data + "\"") {
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using (var player = Process.Start(start)) {
			player.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
			player.StandardInput.Close();
			string output = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			return output;
		}
	}

	/// <summary>Each part stands in the output after the one before it.</summary>
	public static void InOrder(string output, params string[] parts) {
		int at = 0;
		foreach (var part in parts) {
			int found = output.IndexOf(part, at, StringComparison.Ordinal);
			Assert.True(found >= 0, "missing after " + at + ": " + part + "\nin:\n" + output);
			at = found + part.Length;
		}
	}
}
