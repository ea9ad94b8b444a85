/*
 * Checks the level list scene for built-in packs and own levels: button colours and locks that
 * follow saved progress, opening, deleting and switching lists, and the remembered scroll
 * position. Grid and Field give a small own level, written straight into the run's levels folder,
 * that GameTests and LevelBuilderTests also use.
 */
using System.IO;
using Xunit;
using static PlayerRun;

public class SelectLevelTests {
	/// <summary>An own level whose open cells (4,4) and (5,4) take a domino, figure 1.</summary>
	public const string Grid = "1111111111\n1111111111\n1111111111\n1111111111\n1111001111\n1111111111\n1111111111\n1111111111\n1111111111\n1111111111\n";
	/// <summary>
	/// The two added lines are the figure count, 1, and the figure number, 1.
	/// </summary>
	public const string Field = Grid + "1\n1\n";

	[Fact]
	public void BuiltInListShowsProgressInThePacksColours() {
		var run = new PlayerRun { Prefs = "CompletedLevelNumber1=2" };
		// With two levels completed, levels 1 and 2 are checked, level 3 is open and level 4 is
		// locked, so clicking level 4 plays no sound; the pack has exactly 100 levels.
		var output = run.Run(Menu + "click Pack1; wait 1.3; show PackNumber; show ButtonsContainer; click Level 4; wait 1");
		InOrder(output, "PackNumber \"1\" #1A991A", "Button image #1A991A [button]\n      CheckIcon image #FFFFFF\n      Text \"Level 1\"",
			"Button image #1A991A [button]\n      CheckIcon image #FFFFFF\n      Text \"Level 2\"", "Button image #4CCC4C [button]\n      Text \"Level 3\"",
			"Button image #336633 [button off]\n      Text \"Level 4\"", "Text \"Level 100\"");
		Assert.DoesNotContain("Level 101", output);
		Assert.DoesNotContain("sound OpenAnyLevel", output);
	}

	[Fact]
	public void OwnListHasAButtonWithDeleteForEachSavedLevel() {
		var run = new PlayerRun();
		File.WriteAllText(run.Level("Mine"), Field);
		var output = run.Run(Menu + "click OurLevelButton; wait 1.3; show Canvas");
		InOrder(output, "OurLevelGear", "Button image #E6CC33 [button]\n          Text \"Mine\" #FFFFFF\n          DeleteButton image #FFFFFF [button]\n  Pack1");
		Assert.DoesNotContain("PackNumber", output);
	}

	[Fact]
	public void LevelButtonOpensThatLevel0Point7SecondsLater() {
		var run = new PlayerRun { Prefs = "CompletedLevelNumber2=1" };
		var output = run.Run(Menu + "click Pack2; wait 1.3; click Level 2; wait 0.6; show Back; wait 0.2; show LevelNumber");
		InOrder(output, "sound OpenAnyLevel\nBack image", "scene Game\n", "LevelNumber \"2\"");
	}

	[Fact]
	public void OwnLevelButtonOpensTheLevelByItsPlaceAmongTheFiles() {
		var run = new PlayerRun();
		File.WriteAllText(run.Level("Mine"), Field);
		var output = run.Run(Menu + "click OurLevelButton; wait 1.3; click Mine; wait 0.8; show LevelNumber; show 1(Clone)");
		// The only file has index 0 among the files, so the level number shown is 0.
		InOrder(output, "sound OpenAnyLevel\n", "scene Game\n", "LevelNumber \"0\"", "1(Clone) at (0.5, -3, -5)");
	}

	[Fact]
	public void DeleteDialogClosesOrDeletesTheLevelAndReloadsTheList() {
		var run = new PlayerRun();
		File.WriteAllText(run.Level("Mine"), Field);
		// Close keeps the file; in the second run Yes deletes it, hides the list and reloads the
		// scene with no buttons.
		var output = run.Run(Menu + "click OurLevelButton; wait 1.3; click DeleteButton; show DeleteMessage; click Close; show Back; show DeleteMessage; show Back");
		InOrder(output, "DeleteMessage\n  Yes", "Back image #FFFFFF [button]\nBack image");
		Assert.True(File.Exists(run.Level("Mine")));
		output = run.Run(Menu + "click OurLevelButton; wait 1.3; click DeleteButton; click Yes; wait 0.5; show ButtonsContainer");
		InOrder(output, "animation HideLevelSelect\n", "scene SelectLevel\n", "ButtonsContainer\n");
		Assert.DoesNotContain("LevelButton", output);
		Assert.False(File.Exists(run.Level("Mine")));
	}

	[Fact]
	public void NavigationReloadsTheListForEachChoiceAndGoesBack() {
		// Choosing another pack inside the list hides the list and reloads the scene for that
		// pack.
		var output = new PlayerRun().Run(Menu + "click Pack1; wait 1.3; click Pack3; wait 0.3; show Back; wait 0.2; show PackNumber; "
			+ "click OwnLevels; wait 0.5; show OurLevelGear; click Back; wait 0.6; show Back; wait 0.2");
		InOrder(output, "animation HideLevelSelect\nBack", "scene SelectLevel\nanimation ShowLevelSelect\n", "PackNumber \"3\"",
			"animation HideLevelSelect\n", "scene SelectLevel\n", "OurLevelGear", "sound BackButton\nBack", "scene MainMenu\n");
	}

	[Fact]
	public void ListMovesToANewLevelElseReturnsToTheSavedPosition() {
		// Pack 1 has no stored position and no progress, so it is expected to move to -6599.04 and
		// save that value, while pack 2 returns to its saved -1234.
		var run = new PlayerRun { Prefs = "PositionForPack2=-1234" };
		var output = run.Run(Menu + "click Pack1; wait 1.3; show ScrollingContent; click Pack2; wait 0.5; show ScrollingContent");
		InOrder(output, "scene SelectLevel\nanimation ShowLevelSelect\n", "ScrollingContent local (0, -6599.04, 0)", "ScrollingContent local (0, -1234, 0)");
		Assert.Contains("PositionForPack1=-6599.04", run.Prefs);
	}
}
