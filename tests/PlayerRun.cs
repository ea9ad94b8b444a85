using System;
using System.Diagnostics;
using System.IO;

/// <summary>Starts the player as a user does, in a fresh data folder, and returns what it printed.</summary>
public class PlayerRun {
	public readonly string Data = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
	public string Levels { get { return Path.Combine(Data, "levels"); } }

	public PlayerRun() {
		Directory.CreateDirectory(Levels);
	}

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
}
