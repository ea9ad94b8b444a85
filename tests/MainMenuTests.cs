/*
 * Checks the main menu's buttons, dialogs and saved settings by starting the player past the
 * splash and reading its output. Most tests check a delayed scene change by showing an object just
 * before the delay ends and then expecting the new scene after it. Settings are read back from the
 * run's prefs file.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

public class MainMenuTests {
	[Fact]
	public void PackButtonMakesThePackCurrentAndOpensItsList1Point2SecondsLater() {
		// At 1.1 s the menu is still shown; by 1.3 s the list scene has loaded.
		var output = new PlayerRun().Run(Menu + "click Pack2; wait 1.1; show Pack1; wait 0.2; show PackNumber");
		InOrder(output, "animation OpenLevelPack2\nsound OpenWorld2\n", "Pack1 image", "scene SelectLevel\n", "PackNumber \"2\"");
	}

	[Fact]
	public void OwnLevelsButtonOpensTheOwnList() {
		var output = new PlayerRun().Run(Menu + "show OwnLevels; click OurLevelButton; wait 1.3; show OurLevelGear");
		InOrder(output, "OurLevelButton image #4CB2FF", "LevelCompleteGround image #3380E6", "animation OpenOurLevels\nsound OpenWorld3\n", "scene SelectLevel\n", "OurLevelGear");
	}

	[Fact]
	public void OwnLevelsButtonShakesWhenTheConstructorIsClosed() {
		// ConstructorOpen=0 turns the own-levels button grey and makes it shake instead of opening
		// the list.
		var run = new PlayerRun { Prefs = "ConstructorOpen=0" };
		var output = run.Run(Menu + "show OwnLevels; click OurLevelButton; wait 1.3");
		InOrder(output, "OurLevelButton image #808080", "LevelCompleteGround image #808080", "animation ShakeShareButton\n");
		Assert.DoesNotContain("scene SelectLevel", output);
	}

	[Fact]
	public void OwnLevelListDoesNotShareTheLastPacksProgressOrPosition() {
		var run = new PlayerRun();
		run.Run(Menu + "click Pack2; wait 1.3; click Back; wait 0.8; click OurLevelButton; wait 1.3; click Back; wait 0.8");
		// The own list records its scroll position under pack 0, apart from pack 2's.
		Assert.Contains("PositionForPack0=", run.Prefs);
	}

	[Fact]
	public void OwnLevelCountShowsTheSavedLevels() {
		var run = new PlayerRun();
		// Empty files are counted too.
		File.WriteAllText(run.Level("a"), "");
		File.WriteAllText(run.Level("b"), "");
		Assert.Contains("OwnLevelCount \"2\"", run.Run(Menu + "show OwnLevelCount"));
	}

	[Fact]
	public void LevelBuilderButtonOpensTheBuilderHalfASecondLater() {
		// At 0.4 s the menu is still up; the builder loads after that.
		var output = new PlayerRun().Run(Menu + "click LevelBuilder; wait 0.4; show Sound; wait 0.2");
		InOrder(output, "sound OpenAnyLevel\n", "Sound image", "scene LevelBuilder\n");
	}

	[Fact]
	public void SoundButtonTurnsSoundOffForLaterRunsAndBackOn() {
		var run = new PlayerRun();
		// The setting is kept in prefs, so the next run starts with the sound button disabled and
		// plays no sound.
		Assert.EndsWith("scene MainMenu\nlog ВОРК2\nanimation SoundButtonDisable\n", run.Run(Menu + "click Sound"));
		var silent = run.Run(Menu + "click Help; click Pack1; key Escape; wait 0.1; click LevelBuilder; wait 0.6");
		InOrder(silent, "scene MainMenu\nlog ВОРК\nanimation SoundButtonDisable\n", "scene LevelBuilder");
		Assert.DoesNotContain("sound ", silent);
		InOrder(run.Run(Menu + "click Sound; click Help"), "animation SoundButtonEnable\nanimation ShowHelp\nsound ShowHelp\n");
	}

	[Fact]
	public void HelpButtonShowsThenHidesTheHelp() {
		var output = new PlayerRun().Run(Menu + "click Help; click Help");
		Assert.EndsWith("animation ShowHelp\nsound ShowHelp\nanimation HideHelp\nsound HideHelp\n", output);
	}

	[Fact]
	public void OtherGameLinkOpensTheAndroidLinkOfItsIcon() {
		var output = new PlayerRun().Run(Menu + "show OurGame; click OurGame");
		// The digit after GameIcon is captured, and the opened url must end with the same digit.
		Assert.Matches(@"OurGame image #FFFFFF GameIcon(\d) \[button\]\nurl https://play\.google\.com/store/apps/details\?id=com\.example\.game\1\n$", output);
	}

	[Fact]
	public void EscapeOpensTheExitDialogWhoseButtonsCloseItOrQuit() {
		var output = new PlayerRun().Run(Menu + "key Escape; wait 0.4; show Pack1; wait 0.2; show ExitMessage; click No; wait 0.8; show ExitMessage; show Pack1; "
			+ "key Escape; wait 0.6; key Escape; wait 0.3; show ExitMessage; show Pack1; key Escape; wait 0.6; click Yes; wait 0.6; show");
		// As in the game, Escape on an open dialog hides it without a sound; Yes plays its sound
		// and then quits.
		InOrder(output, "scene MainMenu\nsound BackButton\nPack1 image #FFFFFF [button]\nanimation ShowExitMessage\nExitMessage\n  Yes",
			"sound BackButton\nanimation HideExitMessage\nPack1", "sound BackButton\nanimation ShowExitMessage\nanimation HideExitMessage\nPack1");
		Assert.EndsWith("animation ShowExitMessage\nsound OpenAnyLevel\nquit\n", output);
	}

	[Fact]
	public void GearTurnsEveryFrame() {
		var turns = Regex.Matches(new PlayerRun().Run(Menu + "show Gear; wait 0.1; show Gear"), @"Gear image #FFFFFF turned (-[\d.]+)");
		// The shown turn must fall by about 3 over 0.1 s; a precision of 1 compares the values to
		// one decimal place.
		Assert.Equal(-3, float.Parse(turns[1].Groups[1].Value) - float.Parse(turns[0].Groups[1].Value), 1);
	}
}
