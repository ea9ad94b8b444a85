/*
 * Checks the touch demo scene, loaded directly, for dragging, tapping, swiping, pinching,
 * twisting, finger trails and naming the direction of a mouse drag.
 */
using System.Text.RegularExpressions;
using Xunit;
using static PlayerRun;

public class TouchTests {
	const string Scene = "load TouchTest; ";

	[Fact]
	public void DragMovesItsObjectOnlyWithAFingerThatWentDownOnIt() {
		// The first press misses Drag and leaves it in place; the second press, on Drag, moves 100
		// by 30 pixels, which is 0.6 by 0.18 units.
		var output = new PlayerRun().Run(Scene + "down 540 100; move 640 130; up 640 130; show Drag; down 207 1459; move 307 1489; up 307 1489; show Drag");
		InOrder(output, "Drag at (-2, 3, 0)", "Drag at (-1.4, 3.18, 0)");
	}

	[Fact]
	public void MoveFollowsEveryDrag() {
		InOrder(new PlayerRun().Run(Scene + "down 540 100; move 640 130; up 640 130; show Move"), "Move at (2.6, 3.18, 0)");
	}

	[Fact]
	public void TapSpawnsACopyThatIsGoneTwoSecondsLater() {
		var output = new PlayerRun().Run(Scene + "down 900 100; up 900 100; show Spark(Clone); wait 2; show Spark(Clone)");
		// A single match means the copy is gone after 2 s.
		Assert.Single(Regex.Matches(output, @"Spark\(Clone\) at \(10.83, -25.86, 40\) screen 900,100"));
	}

	[Fact]
	public void SwipePushesTheBodyInItsDirection() {
		InOrder(new PlayerRun().Run(Scene + "down 540 500; up 540 900; wait 0.5; show Swipe"), "Swipe at (0, 3.25, 0)");
	}

	[Fact]
	public void PinchZoomsTheCameraWithinTheLimits() {
		// Fingers 200 apart that spread to 300 give fov 40; spread far apart, the fov stops at 10;
		// 10 pixels apart, it stops at 60.
		var output = new PlayerRun().Run(Scene + "touch 1 440 960; touch 2 640 960; touch 2 740 960; show Main Camera; touch 2 2440 960; show Main Camera; touch 2 450 960; show Main Camera");
		InOrder(output, "fov 40 size 10\n", "fov 10 size 10\n", "fov 60 size 60\n");
	}

	[Fact]
	public void TwistAndPinchTurnAndScaleTheRelativeOneAboutTheFingersCentre() {
		// Relative to finger 1, finger 2 moves from (200, 0) to (100, 100): turned 45, and scaled
		// by 141/200, about 0.71.
		var output = new PlayerRun().Run(Scene + "touch 1 440 960; touch 2 640 960; touch 2 540 1060; show RotateScale; show RotateScaleRelative");
		InOrder(output, "RotateScale at (-2, -3, 0) screen 207,461 turned 45 scale 0.71", "RotateScaleRelative at (2.5, -0.2, 0) screen 956,927 turned 45 scale 0.71");
	}

	[Fact]
	public void SnapshotsDrawEachHeldFingersPathInItsLine() {
		var output = new PlayerRun().Run(Scene + "touch 1 540 960; touch 2 540 1126; touch 2 706 1126; show Snapshots; lift 1; lift 2; show Snapshots");
		InOrder(output, "Line0 line \n  Line1 line (0, 0, -9) (0, 0, -9) (0, 0, -9)\n  Line2 line (0, 0.07, -9) (0.07, 0.07, -9)\n", "Line0 line \n  Line1 line \n  Line2 line \n");
	}

	[Fact]
	public void TouchTestNamesTheMouseDragsDirection() {
		// Drags of (100,30), (-30,100), (-100,-30) and (30,-100) pixels name Right, Up, Left and
		// Down, and the drag of (20,5) names None.
		var output = new PlayerRun().Run(Scene + "down 540 960; up 640 990; show TouchTest; down 540 960; up 510 1060; show TouchTest; down 540 960; up 440 930; show TouchTest; "
			+ "down 540 960; up 570 860; show TouchTest; down 540 960; up 560 965; show TouchTest");
		InOrder(output, "\"Right\"", "\"Up\"", "\"Left\"", "\"Down\"", "\"None\"");
	}
}
