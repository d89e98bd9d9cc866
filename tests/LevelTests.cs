/*
 * Checks level behaviour end to end through the same command language the example driver uses.
 * Play rebuilds the scene, runs one frame so Start methods run, then replays the commands. Build
 * resets the global state, so each test starts clean. Shown and the asserts rely on Find seeing
 * active objects only.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests {
	static void Play(int map, int level, int unlocked, params string[] commands) {
		Level.Build(map, level, unlocked, 90);
		Engine.Step(1f / 30);
		foreach (var command in commands) Level.Do(command);
	}
	static bool Shown(string name) => GameObject.Find(name) != null;
	static string Coins => GameObject.Find("Coin").GetComponent<TextMesh>().text;

	/// <summary>
	/// A further second of frames after game over must show no further ad, so the ad comes once,
	/// not once per frame.
	/// </summary>
	static void AssertGameOver() {
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("GameOver"));
		Assert.False(Shown("Steering") || Shown("CameraButton") || Shown("GearBox"));
		Assert.True(Advertisement.shown > 0);
		var shown = Advertisement.shown;
		Level.Do("wait 1");
		Assert.Equal(shown, Advertisement.shown);
	}

	[Fact]
	public void CrashCostsFiftyCoinsUnlessNotCollide() {
		Play(1, 1, 1, "hit Wall Untagged");
		Assert.Equal("950", Coins);
		Assert.True(Shown("CollisionAudio"));
		Level.Do("hit Cone NotCollide");
		Assert.Equal("950", Coins);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void TwentyCrashesEndTheGameOutsideLevelZero(int level, bool over) {
		Play(1, level, 1, Enumerable.Repeat("hit Wall Untagged", 20).ToArray());
		if (over) AssertGameOver();
		else Assert.False(Shown("GameOver") || Time.timeScale == 0);
	}

	[Fact]
	public void PickThenDropCompletesTheLevel() {
		Play(1, 1, 1, "enter Pick");
		Assert.True(Shown("PickToast"));
		Level.Do("wait 5");
		Level.Do("enter Drop");
		Assert.True(Shown("DropToast") && !Shown("PickToast"));
		Assert.False(Shown("Timer") || Shown("PickPoint"));
		Assert.All(Enumerable.Range(1, 4), i => Assert.NotNull(GameObject.Find("Point" + i).GetComponent<SpriteRenderer>().sprite));
		// 1.1 seconds is 33 frames, enough for the drop toast to go and the completion screen to
		// show.
		Level.Do("wait 1.1");
		Assert.False(Shown("DropToast"));
		Assert.True(Shown("GameComplete"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Vector3.zero, GameObject.Find("Truck").GetComponent<Rigidbody>().velocity);
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(2, StaticVariables.UnlockedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	[Fact]
	public void DropBeforePickCompletesNothing() {
		Play(1, 1, 1, "enter Drop", "wait 2");
		Assert.False(Shown("GameComplete"));
		Assert.Equal(1, StaticVariables.UnlockedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
	}

	[Theory]
	[InlineData(3, 14)]
	[InlineData(2, 13)]
	public void MapTwoUnlocksOnlyFromTheLevelUnlockedLast(int level, int unlocked) {
		// With 13 unlocked on map 2, finishing level 3 is expected to unlock 14, while finishing
		// level 2 leaves 13.
		Play(2, level, 13, "enter Pick", "enter Drop", "wait 1.1");
		Assert.True(Shown("GameComplete"));
		Assert.Equal(unlocked, StaticVariables.UnlockedLevel);
	}

	[Fact]
	public void CountdownEndsTheGame() {
		// The timer starts at 90 s; about 25.3 s later 64.7 s remain, shown as 01:05, and 64.7 s
		// more reaches 00:00.
		Play(1, 1, 1, "enter Pick", "wait 25.3");
		Assert.Equal("01:05", GameObject.Find("Timer").GetComponent<TextMesh>().text);
		Level.Do("wait 64.7");
		Assert.Equal("00:00", GameObject.Find("Timer").GetComponent<TextMesh>().text);
		AssertGameOver();
	}

	[Fact]
	public void WalkerFollowsItsWaypointsByName() {
		Play(1, 1, 1);
		var walker = GameObject.Find("Walker").GetComponent<PeopleWalking>();
		// By name the path is Way1, Way2, Way3, with two legs of about 14.14, so 0.497 sits next
		// to Way2 and facing toward Way3 has x>0, z<0; the midpoint of the path in creation order
		// would be (12.93,0,0) instead.
		walker.percentage = 0.497f;
		Engine.Step(1f / 30);
		Assert.True(Vector3.Distance(walker.transform.position, GameObject.Find("Way2").transform.position) < 0.1f);
		Assert.True(walker.transform.facing.x > 0 && walker.transform.facing.z < 0);
		walker.percentage = 0.988f;
		Engine.Step(1f / 30);
		// One frame from 0.988 is expected to wrap the percentage back to 0.
		Assert.Equal(0, walker.percentage);
	}

	[Fact]
	public void PedestrianFollowsItsPath() {
		Play(1, 1, 1);
		var pedestrian = GameObject.Find("Pedestrian").GetComponent<VicinityCheck>();
		// Legs of 10 and 10 make 20, so 0.497 is 9.94 along the first leg, just before the corner
		// at (5,0,-5).
		pedestrian.percentage = 0.497f;
		Engine.Step(1f / 30);
		Assert.True(Vector3.Distance(pedestrian.transform.position, new Vector3(5, 0, -5)) < 0.1f);
	}

	[Fact]
	public void AdWaitsForTheServiceToStart() {
		Level.Build(1, 1, 1, 90);
		// Sent before any frame, so no Start has run yet; the ad is expected to appear only after
		// the first Step.
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		Assert.Equal(0, Advertisement.shown);
		Engine.Step(1f / 30);
		Assert.Equal(1, Advertisement.shown);
	}
}
