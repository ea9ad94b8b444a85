/*
 * Checks the level builder: copying figures from a scrolling panel, placing, moving and clearing
 * them on the field, naming the level, and saving it. Take presses a panel figure for 0.2 s so
 * that it is copied. Put releases the figure with the same 3-unit offset as GameTests.Drag. Fill
 * writes one-figure levels so the test can reach the 100-level limit.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

public class LevelBuilderTests {
	/// <summary>
	/// The 0.6 s wait outlasts the builder's 0.5 s opening delay.
	/// </summary>
	const string Builder = Menu + "click LevelBuilder; wait 0.6; ";

	/// <summary>Holds still on the panel's figure until it is copied into the pointer.</summary>
	static string Take(int figure) {
		// Panel figures sit 2.5 units apart at y -6, so figure 2 is at screen 588 336.
		return "down " + GameTests.At(2.5f * figure, -6) + "; wait 0.2; ";
	}

	/// <summary>Releases the held figure with its first block over the cell.</summary>
	static string Put(int cellX, int cellY, int width, int height) {
		return "up " + GameTests.At(cellX + (width - 1) / 2f, cellY + (height - 7) / 2f) + "; ";
	}

	static void Fill(PlayerRun run, int levels) {
		for (int i = 0; i < levels; i++) File.WriteAllText(run.Level("Level" + i), SelectLevelTests.Field);
	}

	[Fact]
	public void FieldStartsEmpty() {
		var output = new PlayerRun().Run(Builder + "show GameField");
		// All 100 cells, 10 by 10, are open (white) and none is closed.
		Assert.Equal(100, Regex.Matches(output, @"x_\d_y_\d at .* image #FFFFFF\n").Count);
		Assert.DoesNotContain("#333333", output);
	}

	[Fact]
	public void PanelScrollsWithinItsLimitsAndCopiesAFigureHeldStill() {
		// A 200-pixel swipe moves the panel by 200/96, about 2.08; dragging far right or far left
		// stops it at 0 and at -15.
		var output = new PlayerRun().Run(Builder + "down 540 250; move 340 250; wait 0.2; show FiguresPanel; move 2000 250; wait 0.1; show FiguresPanel; "
			+ "move -1000 250; wait 0.1; show FiguresPanel; up -1000 250; down 540 250; move 2000 250; wait 0.2; up 2000 250; " + Take(2) + "move 500 500; show");
		InOrder(output, "FiguresPanel at (-2.08, -5, -8)", "FiguresPanel at (0, -5, -8)", "FiguresPanel at (-15, -5, -8)", "sound HoldFigure\n",
			"  2 at (5, -6, -6) screen 588,336 scale 0.5\n", "\n2 at (5, -6, -6) screen 588,336\n  2\n    Block at (4.08, -1.79, -6)");
		var figure = GameTests.At(5, -6);
		// A quick tap followed by a swipe must scroll the panel rather than copy the figure.
		var swipeAfterQuickTap = new PlayerRun().Run(Builder + "down " + figure + "; up " + figure + "; wait 0.2; down " + figure + "; move 388 336; wait 0.2; up 388 336; show FiguresPanel");
		Assert.DoesNotContain("HoldFigure", swipeAfterQuickTap);
		InOrder(swipeAfterQuickTap, "FiguresPanel at (-2.08, -5, -8)");
	}

	[Fact]
	public void FigureIsPlacedDestroyedOverTakenOrOutsideCellsAndPickedUpAgain() {
		// The steps are: the domino onto (2,3); a 2 by 2 onto the taken (2,3); figure 8, four
		// wide, onto x 8, which runs past x 9; the placed domino moved to (5,5); one block onto
		// the freed (2,3).
		var output = new PlayerRun().Run(Builder + Take(1) + Put(2, 3, 2, 1) + Take(6) + Put(2, 3, 2, 2) + Take(8) + Put(8, 0, 4, 1)
			+ "down " + GameTests.At(2, 3) + "; move 500 500; " + Put(5, 5, 2, 1) + Take(0) + Put(2, 3, 1, 1) + "show FiguresOnField");
		InOrder(output, "sound HoldFigure\nsound PlaceFigure\nsound HoldFigure\nsound WrongPlace\nsound HoldFigure\nsound WrongPlace\n"
			+ "sound RemoveFigure\nsound PlaceFigure\nsound HoldFigure\nsound PlaceFigure\n",
			"FiguresOnField\n  1\n    Block at (5, 5, -3) screen 588,1392\n    Block at (6, 5, -3) screen 684,1392\n  0\n    Block at (2, 3, -3) screen 300,1200\n");
	}

	[Fact]
	public void ClearRemovesEveryFigureAndFreesEveryCell() {
		// The 2 by 2 placed afterwards covers (2,3) and (3,3), where the domino was, so those
		// cells must be free.
		var output = new PlayerRun().Run(Builder + Take(1) + Put(2, 3, 2, 1) + Take(0) + Put(5, 5, 1, 1) + "click Clear; show FiguresOnField; " + Take(6) + Put(2, 3, 2, 2));
		InOrder(output, "sound ClearLevel\nFiguresOnField\nsound HoldFigure\nsound PlaceFigure\n");
	}

	[Fact]
	public void TypedNameShowsOnTopCutTo10CharactersOrThePlaceholderWhenEmpty() {
		var output = new PlayerRun().Run(Builder + "type LevelNameInput Sunday morning puzzle; show LevelNameOnTop; type LevelNameInput; show LevelNameOnTop");
		InOrder(output, "LevelNameOnTop \"Sunday mor\"", "LevelNameOnTop \"Level name\"");
	}

	[Fact]
	public void SavedLevelIsListedPlayedAndWonAndCounted() {
		var run = new PlayerRun();
		var output = run.Run(Builder + Take(1) + Put(4, 4, 2, 1) + "type LevelNameInput Mine; click Save; show MessageLevelSaved; click OK; show Save; "
			+ "click Back; wait 0.6; show OwnLevelCount; click OurLevelButton; wait 1.3; click Mine; wait 0.8; " + GameTests.Drag(0.5f, -3, 4, 4, 2, 1));
		InOrder(output, "sound OkButton\nsound MessageLevelSaved\nMessageLevelSaved \"The level is saved\"", "sound BackButton\nSave", "scene MainMenu\n",
			"OwnLevelCount \"1\"", "scene SelectLevel\n", "scene Game\n", "animation ShowWinMessage\n");
		// The saved file must equal SelectLevelTests.Field as text: the domino's two cells open
		// and one figure, number 1.
		Assert.Equal(SelectLevelTests.Field, File.ReadAllText(run.Level("Mine")));
	}

	[Fact]
	public void SaveChecksTheFieldThenTheNameThenTheCount() {
		var run = new PlayerRun();
		File.WriteAllText(run.Level("Taken"), SelectLevelTests.Field);
		// The checks come in order: an empty field, then an empty name, then a name that already
		// has a file; each OK closes the message with the back sound.
		var output = run.Run(Builder + "click Save; click OK; " + Take(1) + Put(4, 4, 2, 1) + "click Save; click OK; type LevelNameInput Taken; click Save");
		Assert.EndsWith("sound OkButton\nsound MessageFieldClear\nsound BackButton\nsound HoldFigure\nsound PlaceFigure\n"
			+ "sound OkButton\nsound MessageLevelNameIsClear\nsound BackButton\nsound OkButton\nsound MessageLevelExist\n", output);
		// Together with Taken, this makes 100 files.
		Fill(run, 99);
		output = run.Run(Builder + Take(1) + Put(4, 4, 2, 1) + "type LevelNameInput Extra; click Save");
		// At the limit the too-many notice sounds, yet the level is still saved.
		Assert.EndsWith("sound OkButton\nsound MessageToManyLevel\nsound MessageLevelSaved\n", output);
		Assert.True(File.Exists(run.Level("Extra")));
	}

	[Fact]
	public void TooManyLevelsNoticeShowsOnEntryAndLeadsToTheMenu() {
		var run = new PlayerRun();
		Fill(run, 100);
		InOrder(run.Run(Builder + "show ToManyLevelMessage; click MainMenu"), "ToManyLevelMessage \"There is no room for more levels\"", "scene MainMenu\n");
	}

	[Fact]
	public void BackReturnsToTheMenuAfterItsSound() {
		InOrder(new PlayerRun().Run(Builder + "click Back; wait 0.4; show Save; wait 0.2"), "sound BackButton\nSave", "scene MainMenu\n");
	}
}
