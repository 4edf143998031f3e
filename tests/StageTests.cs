/*
 * Checks the stage's zoom, pan and shake and the hand's movement, by positions and scales read
 * after input lines or frames. A tap zooms the stage to scale 2 about the touched point and a
 * second tap restores it; drags pan it while aiming, or move the hand otherwise.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Aim, pan and shake of the stage, and the hand.
	public class StageTests : GameTest
	{
		Transform Stage => s.stage.transform;

		[Fact]
		public void ATapZoomsOntoThePointAndASecondTapRestores()
		{
			Start();
			Do("press 400 410", "release");
			Assert.True(s.gameScript.isAim);
			// From the tap's offset to (640, 360): (640 − 400) × 2 = 480 and (360 − 410) × 2 =
			// −100.
			Assert.Equal(new Vector3(480, -100, 0), Stage.localPosition);
			Assert.Equal(2f, Stage.localScale.x);
			Assert.False(s.hand.gameObject.activeSelf);
			Assert.True(s.crosshair.activeSelf);

			Do("press 400 410", "release");
			Assert.False(s.gameScript.isAim);
			Assert.Equal(Vector3.zero, Stage.localPosition);
			Assert.Equal(1f, Stage.localScale.x);
			Assert.True(s.hand.gameObject.activeSelf);
			Assert.False(s.crosshair.activeSelf);
		}

		[Fact]
		public void AReleaseElsewhereIsNoTapAndTheZoomIsClampedToTheBounds()
		{
			Start();
			Do("press 100 100", "drag 200 100", "release");
			Assert.False(s.gameScript.isAim);
			Do("press 0 0", "release");
			// The same rule gives (1280, 720) for the corner, clamped to (1000, 600).
			Assert.Equal(new Vector3(1000, 600, 0), Stage.localPosition);
		}

		[Fact]
		public void ADragWhileAimingPansByTheTouchSensitivityWithinTheBounds()
		{
			Constant.setTouchSensivity(0.5f);
			Start();
			Do("press 640 360", "release", "press 640 360", "drag 740 410");
			// A drag of (100, 50) at sensitivity 0.5 pans by the opposite of (50, 25); with
			// timeScale 0 a drag leaves the stage still.
			Assert.Equal(new Vector3(-50, -25, 0), Stage.localPosition);
			Do("drag 3000 410");
			Assert.Equal(new Vector3(-1000, -25, 0), Stage.localPosition);
			Time.timeScale = 0;
			Do("drag 740 410");
			Assert.Equal(new Vector3(-1000, -25, 0), Stage.localPosition);
		}

		[Fact]
		public void InTiltModeTheAccelerometerPansEachFrameButNotWhilePaused()
		{
			Constant.setUseAccSensivity(1);
			Constant.setAccSensivity(0.5f);
			Start();
			Do("press 640 360", "release", "tilt 0.2 0");
			Assert.Equal(new Vector3(-10, 0, 0), Stage.localPosition);
			Time.timeScale = 0;
			Do("tilt 0.2 0");
			Assert.Equal(new Vector3(-10, 0, 0), Stage.localPosition);
		}

		[Fact]
		public void AnEnemyShotTakesHealthAndShakesTheStageInFourStepsBackToTheStart()
		{
			Start();
			s.gameScript.playerTakeHit(100);
			Assert.Equal(4900f, s.player.health);
			// The shake ends at the start position with shakeScreen cleared.
			Assert.Equal(new[] { Vector3.zero, new Vector3(-10, 10, 0), Vector3.zero, new Vector3(10, 10, 0), Vector3.zero },
				Seen(() => Stage.localPosition, 1f));
			Assert.False(s.stage.shakeScreen);
		}

		[Fact]
		public void ATouchDragMovesTheHandWithinItsBoundsAndTiltsItAtTheTop()
		{
			Start();
			Transform hand = s.hand.transform;
			Do("press 640 100", "drag 740 150");
			Assert.Equal(new Vector3(100, -200, 0), hand.localPosition);
			Do("drag 2000 150");
			Assert.Equal(400f, hand.localPosition.x);
			Do("drag 2000 450");
			Assert.Equal(-100f, hand.localPosition.y);
			// At the top the hand tilts to 330, Transform's 0..360 form of −30.
			Assert.Equal(330f, hand.localEulerAngles.z);
			Do("drag 2000 300");
			Assert.Equal(0f, hand.localEulerAngles.z);
		}
	}
}
