/*
 * Each run restarts the player: at 1.9 s only the splash shows, and by 2.5 s the menu has opened.
 */
using Xunit;

public class SplashTests {
	[Fact]
	public void SplashOpensTheMainMenuTwoSecondsLater() {
		var run = new PlayerRun();
		Assert.Equal("scene Splash\n", run.Run("wait 1.9"));
		Assert.Equal("scene Splash\nscene MainMenu\n", run.Run("wait 2.5"));
	}
}
