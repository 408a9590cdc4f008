/*
 * Drives the bowling and basketball scripts through the command reader and checks positions,
 * velocities and printed lines. Each test Runs a fresh scene first, and Play then sends more
 * commands to that same scene.
 */
using UnityEngine;
using Xunit;
using static Start;

public class GameplayTests {
	// Screen points: the bowling ball at (377, 24), the lane at (400, 100) below world y 20 and at
	// (377, 150) above it, the floor at (300, 5), the basketball at (125, 245), the Cube at (625, 345).
	static Rigidbody Ball => Script<Rigidbody>("bowlingBall");

	[Fact]
	public void ThrowRollsTheBallThenResetsIt() {
		// Pressing on the ball, dragging to the lane below y 20 and releasing rolls the ball to
		// about z 25 within one second.
		var printed = Run("press 377 24\nmove 400 100\nrelease 400 100\nwait 1");
		Assert.InRange(Ball.transform.position.x, 2.4f, 2.5f);
		Assert.InRange(Ball.transform.position.z, 24f, 26f);
		Assert.Single(Lines(printed, "animation: camera_movement on Main Camera"));
		Assert.True(Script<throwAllBall>("bowlingBall").is_first_round);
		// Three more seconds bring the ball back to its Build position, at rest.
		printed = Play("wait 3");
		Assert.Equal(new Vector3(0.1837782f, 7.914799f, 14.86812f), Ball.transform.position);
		Assert.Equal(default, Ball.velocity);
		Assert.Single(Lines(printed, "SendMessage destroy_pin has no receiver!"));
	}

	[Fact]
	public void ReleaseRegionsDecideTheThrow() {
		// Releases on the floor and on the basketball leave the ball still; only the release on
		// the Cube throws it.
		Run("press 377 24\nrelease 300 5");
		Assert.Equal(default, Ball.velocity);
		Play("release 125 245");
		Assert.Equal(default, Ball.velocity);
		var printed = Play("release 625 345");
		Assert.InRange(Ball.velocity.z, 10f, 10.1f);
		Assert.Single(Lines(printed, "animation: camera_movement"));
	}

	[Fact]
	public void DragAboveTwentyThrowsAtOnce() {
		var printed = Run("press 377 24\nmove 377 150\nwait 0.02");
		Assert.InRange(Ball.velocity.z, 10f, 10.1f);
		Assert.True(Ball.velocity.y > 0);
		Assert.Empty(Lines(printed, "animation: camera_movement"));
		Assert.True(Script<throwAllBall>("bowlingBall").is_first_round);
		Play("release 377 150\nwait 4");
		Assert.Equal(new Vector3(0.1837782f, 7.914799f, 14.86812f), Ball.transform.position);
	}

	[Fact]
	public void BallIsGrabbedOnlyBeforeZFortyAndWhileTheClockRuns() {
		// After the first throw the ball is past z 40, so the second press does not grab it and
		// only one camera animation plays.
		var printed = Run("press 377 30\nrelease 400 100\nwait 3\npress 400 30\nrelease 400 100");
		Assert.True(Ball.transform.position.z >= 40);
		Assert.Single(Lines(printed, "animation: camera_movement"));
		Build();
		// An inactive clock gets no Start, so gameRunning stays false once it is cleared.
		Object("TimeController").SetActive(false);
		TimeController.gameRunning = false;
		Play("press 377 24\nrelease 400 100");
		Assert.Equal(default, Ball.velocity);
	}

	[Fact]
	public void BasketballLaunchesWhenReleasedOffIt() {
		Run("press 125 245\nrelease 400 100\nwait 0.02");
		var velocity = Script<Rigidbody>("Basketball_2").velocity;
		// A precision of 0 compares y rounded to whole units.
		Assert.Equal(10, velocity.y, 0);
		Assert.True(velocity.x > 0 && velocity.z > 0);
		Run("press 125 245\nrelease 125 245\nwait 0.02");
		Assert.Equal(default, Script<Rigidbody>("Basketball_2").velocity);
	}

	[Fact]
	public void AdsShowOncePerRequestAndTheBannerFollowsItsPref() {
		// The pref key "Hayzab ID" holds a space, which works because Play splits at the last
		// space.
		var printed = Run("wait 0.1\nclick play_sinple_player\npref Hayzab ID 1\nwait 0.1");
		Assert.Equal(new[] { "banner shown", "Unity Ads video ", "banner hidden", "AdMob interstitial", "Heyzap interstitial" }, Lines(printed, "ad: "));
		Assert.Equal(0, PlayerPrefs.GetInt("ad") + PlayerPrefs.GetInt("unity") + PlayerPrefs.GetInt("Hayzab ID"));
	}
}
