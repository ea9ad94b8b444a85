/*
 * Drives levels of the game scene through the player's text commands and checks the printed
 * sounds, animations and object states. Each test reaches a level through the menu and level list,
 * waiting longer than their opening delays, or writes an own level first. At and Drag turn world
 * points into pointer positions, and InOrder checks that the expected fragments appear in
 * sequence.
 */
using System.IO;
using System.Linq;
using Xunit;
using static PlayerRun;

public class GameTests {
	/// <summary>The screen point of a world point under the Game and LevelBuilder camera.</summary>
	public static string At(float x, float y) {
		// One world unit is 96 pixels, and world (4.5, 0.5) sits at screen (540, 960): At(3, 5)
		// gives 396 1392, as printed for cell x_3_y_5.
		return (540 + (x - 4.5f) * 96) + " " + (960 + (y - 0.5f) * 96);
	}

	/// <summary>Drags the figure at home (x, y) so that its first block lies on the cell; widths are in blocks.</summary>
	public static string Drag(float x, float y, int cellX, int cellY, int width, int height) {
		// A held figure sits 3 units above the pointer, so the release point is the centre of the
		// target blocks lowered by 3: a domino for (3,5) is released at At(3.5, 2).
		return "down " + At(x, y) + "; move 500 500; up " + At(cellX + (width - 1) / 2f, cellY + (height - 7) / 2f) + "; ";
	}

	static string Open(int pack, int level) {
		// The waits outlast the 1.2 s pack delay and the 0.7 s level delay.
		return Menu + "click Pack" + pack + "; wait 1.3; click Level " + level + "; wait 0.8; ";
	}

	/// <summary>Pack 1 level 2: a domino at home (0.5, -3) for cells (3,5) (4,5), a square at home (4, -3) for (3,3) to (4,4).</summary>
	static PlayerRun LevelTwo() {
		// One completed level of pack 1 unlocks level 2.
		return new PlayerRun { Prefs = "CompletedLevelNumber1=1" };
	}

	[Fact]
	public void BuiltInLevelLoadsItsFieldFiguresNumberSoundAndTime() {
		// After 61 seconds the timer should read 01:01.
		var output = LevelTwo().Run(Open(1, 2) + "show LevelNumber; show x_0_y_0; show x_3_y_5; show 1(Clone); show 6(Clone); wait 61; show GameTime");
		InOrder(output, "scene Game\nsound StartNewGame\n", "LevelNumber \"2\"", "x_0_y_0 at (0, 0, 0) screen 108,912 image #333333", "x_3_y_5 at (3, 5, 0) screen 396,1392 image #FFFFFF",
			"1(Clone) at (0.5, -3, -5)", "6(Clone) at (4, -3, -5)", "GameTime \"01:01\"");
	}

	[Fact]
	public void OwnLevelLoadsFromItsFile() {
		var run = new PlayerRun();
		// Zeros are open cells; the lines after the grid give a figure count, then one figure
		// number each.
		File.WriteAllText(run.Level("Mine"), SelectLevelTests.Grid + "2\n0\n0\n");
		var output = run.Run(Menu + "click OurLevelButton; wait 1.3; click Mine; wait 0.8; show x_4_y_4; show x_5_y_4; show x_6_y_4; show");
		InOrder(output, "x_4_y_4 at (4, 4, 0) screen 492,1296 image #FFFFFF", "x_5_y_4 at (5, 4, 0) screen 588,1296 image #FFFFFF", "image #333333", "0(Clone) at (0.5, -3, -5)", "0(Clone) at (4, -3, -5)");
	}

	[Fact]
	public void FigureIsPickedUpPlacedAndSentBack() {
		// The press on (3,5), held for half a second, is expected to send the placed domino home
		// at half scale.
		var output = LevelTwo().Run(Open(1, 2) + "down " + At(0.5f, -3) + "; move 500 500; show; up " + At(3.5f, 2) + "; show FiguresOnField; "
			+ "down " + At(3, 5) + "; wait 0.5; show 1(Clone); " + Drag(0.5f, -3, 3, 5, 2, 1));
		InOrder(output, "sound HoldFigure\n", "\nFigure\n  Block at (3.58, -1.29, -5) screen 452,788\n", "sound PlaceFigure1\n", "FiguresOnField\n  Figure\n    Block at (3, 5, -3) screen 396,1392\n    Block at (4, 5, -3)",
			"sound PlaceFigure0\n", "1(Clone) at (0.5, -3, -5) screen 156,624 scale 0.5\n  Figure scale 0.5\n    Block at (0.5, -3, -5)",
			"sound HoldFigure\nsound PlaceFigure1\n");
	}

	[Fact]
	public void FigureOverAClosedOrTakenCellOrOffTheFieldGoesBack() {
		// The drops are: the square one row low, the square on (3,3), the domino overlapping it at
		// (3,4), and the domino partly off the field; only the second one places.
		var output = LevelTwo().Run(Open(1, 2) + Drag(4, -3, 3, 2, 2, 2) + "wait 0.5; " + Drag(4, -3, 3, 3, 2, 2) + Drag(0.5f, -3, 3, 4, 2, 1) + "wait 0.5; "
			+ Drag(0.5f, -3, -1, 5, 2, 1) + "wait 0.5; show 1(Clone)");
		InOrder(output, "log OtherFigureDetected\nsound WrongPlace\n", "sound PlaceFigure1\n", "sound HoldFigure\nsound WrongPlace\n", "sound HoldFigure\nsound WrongPlace\n",
			"1(Clone) at (0.5, -3, -5) screen 156,624 scale 0.5\n  Figure scale 0.5\n    Block at (0.5, -3, -5)");
	}

	[Fact]
	public void CoveringTheLastCellWinsAndSavesProgress() {
		var run = new PlayerRun();
		var output = run.Run(Open(1, 1) + Drag(0.5f, -3, 4, 4, 2, 2) + "click Back; key Escape; wait 0.6; show WinMessage");
		// The trailing $ means the Back click and the Escape key add nothing while the win message
		// is open.
		Assert.Matches("sound PlaceFigure1\nsound LevelWinSound\nanimation ShowWinMessage\nWinMessage\n  WinText \"(Well done!|Great job!|Puzzle solved!|Excellent!|Brilliant!)\" #FFFFFF\n"
			+ "  MessageTimeText \"00:00\" #FFFFFF\n  Menu image #FFFFFF \\[button\\]\n  Reload image #FFFFFF \\[button\\]\n  NextLevel image #FFFFFF \\[button\\]\n$", output);
		Assert.Contains("CompletedLevelNumber1=1", run.Prefs);
	}

	[Fact]
	public void ProgressIsNotLowered() {
		var run = new PlayerRun { Prefs = "CompletedLevelNumber1=5" };
		run.Run(Open(1, 1) + Drag(0.5f, -3, 4, 4, 2, 2));
		// A higher stored count is kept.
		Assert.Contains("CompletedLevelNumber1=5", run.Prefs);
	}

	[Fact]
	public void LastLevelOfAPackCompletesThePackWithNoNextLevel() {
		// Each tuple is a target cell, then a width and height; homes run three to a row, 3.5
		// apart, so figure 4 starts at (4, -6.5).
		var figures = new[] { (0, 0, 4, 1), (0, 1, 2, 3), (1, 2, 2, 2), (2, 1, 3, 2), (4, 0, 3, 1), (4, 2, 2, 2) };
		var output = new PlayerRun { Prefs = "CompletedLevelNumber1=99" }.Run(Open(1, 100)
			+ string.Concat(figures.Select((f, i) => Drag(0.5f + 3.5f * (i % 3), -3 - 3.5f * (i / 3), f.Item1, f.Item2, f.Item3, f.Item4))) + "show WinMessage");
		InOrder(output, "WinText \"You have solved every puzzle of this pack!\"", "NextLevel image #FFFFFF [button off]");
	}

	[Fact]
	public void OwnLevelHasNoNextLevel() {
		var run = new PlayerRun();
		File.WriteAllText(run.Level("Mine"), SelectLevelTests.Field);
		var output = run.Run(Menu + "click OurLevelButton; wait 1.3; click Mine; wait 0.8; " + Drag(0.5f, -3, 4, 4, 2, 1) + "show NextLevel");
		InOrder(output, "animation ShowWinMessage\n", "NextLevel image #FFFFFF [button off]");
	}

	[Fact]
	public void WinDialogReloadsReturnsToTheListOrOpensTheNextLevel() {
		string win = Drag(0.5f, -3, 4, 4, 2, 2);
		// With no stored progress, level 2 is reached only through NextLevel; it is then solved by
		// the domino on (3,5) and the square on (3,3).
		var output = new PlayerRun().Run(Open(1, 1) + win + "click Reload; wait 0.1; show LevelNumber; " + win + "click Menu; wait 0.1; click Level 1; wait 0.8; "
			+ win + "click NextLevel; wait 0.1; show LevelNumber; " + Drag(0.5f, -3, 3, 5, 2, 1) + Drag(4, -3, 3, 3, 2, 2) + "click NextLevel; wait 0.1; show LevelNumber; show 7(Clone); show 5(Clone)");
		InOrder(output, "animation ShowWinMessage\nscene Game\n", "LevelNumber \"1\"", "animation ShowWinMessage\nscene SelectLevel\n", "scene Game\n",
			"animation ShowWinMessage\nscene Game\n", "LevelNumber \"2\"", "animation ShowWinMessage\nscene Game\n", "LevelNumber \"3\"", "7(Clone) at (0.5, -3, -5)", "5(Clone) at (4, -3, -5)");
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void BackOrEscapeOpensTheExitDialogUnlessADialogIsOpen() {
		// The second Back lands on the open dialog and does nothing; a second Escape hides the
		// dialog without a sound.
		var output = new PlayerRun().Run(Open(1, 1) + "click Back; wait 0.6; click Back; wait 0.6; show Back; click No; wait 0.8; key Escape; wait 0.6; key Escape; wait 0.3; "
			+ "show Back; key Escape; wait 0.6; click Yes; wait 0.4; show Back; wait 0.2");
		InOrder(output, "sound StartNewGame\nsound BackButton\nanimation ShowExitMessage\nBack image",
			"sound BackButton\nanimation HideExitMessage\nsound BackButton\nanimation ShowExitMessage\nanimation HideExitMessage\nBack",
			"sound BackButton\nanimation ShowExitMessage\nsound OpenAnyLevel\nBack", "scene SelectLevel\n");
	}
}
