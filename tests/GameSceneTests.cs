/*
 * Drives the "Game" scene through the GameTest harness. Each test launches from a save file and
 * clicks OnClicks.StartGame to leave the menu. It then steers with hold, release and wait commands
 * or the Fly, Crash and Die helpers, and checks the Data singleton, scene objects, PlayerPrefs and
 * printed output. Runs repeat exactly because the base constructor seeds Random with 7 and resets
 * time scale, touch, ad and store flags before each test. Loops relaunch for every case, and
 * Launch without arguments keeps the values saved so far.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The game scene "Game": start, flight, scoring, traffic, stars, deaths, ads, restarts and the rate prompt, and the rules they rest on.</summary>
public class GameSceneTests : GameTest {

	[Fact]
	public void RunStart_SpawnsTheSelectedPlaneAndWaitsFrozenForTheFirstTap(){
		// With Player_Num=3 saved, the run must spawn plane3 and no plane1, since Count matches
		// renderer object names exactly.
		Launch("Player_Num=3");
		Play("click OnClicks.StartGame");

		Assert.Equal((1, 1, 0), (Count("Background"), Count("plane3"), Count("plane1")));
		Assert.NotNull(FindObject<Move_Enemies>());
		Assert.NotNull(FindObject<Move_Mountain>());
		// A time scale of 0 holds the run still until the first touch, with the tap hint shown and
		// the 3D-touch hint hidden because the constructor switched off both pressure and radius
		// reporting.
		Assert.Equal(0, Time.timeScale);
		Assert.True(data.Tap.enabled);
		Assert.False(data.ThreeD.enabled);

		// A bare hold, with no pressure or radius arguments, is enough to unfreeze and hide the
		// hint.
		Play("hold");
		Assert.Equal(1, Time.timeScale);
		Assert.False(data.Tap.enabled);
	}

	[Fact]
	public void DeepPressOrWideTouch_IsHintedAndClimbsFaster(){
		// One pass reports pressure only and the other radius only; each pass relaunches, which
		// rebuilds the scene but keeps the touch flags set here.
		foreach (bool pressure in new[] { true, false }) {
			Easy3DTouch.pressureReported = pressure;
			Easy3DTouch.radiusReported = !pressure;
			Launch();
			Play("click OnClicks.StartGame");
			Assert.True(data.ThreeD.enabled);
			Assert.Contains(pressure ? "deeper" : "radius", data.ThreeD.text);

			// The baseline is a light touch (first argument 0.2, second 20) held for half a
			// second. The restart raises only the value the device reports, 0.9 or 60, and must
			// end more than 0.3 units higher.
			Play("hold 0.2 20", "wait 0.5");
			float normal = plane.transform.position.y;
			Play("click OnClicks.reStartGame", pressure ? "hold 0.9 20" : "hold 0.2 60", "wait 0.5");
			Assert.True(plane.transform.position.y > normal + 0.3f);
			// Lifts the touch so the next pass does not start with a finger still down.
			Play("release");
		}
	}

	[Fact]
	public void Flight_HoldingClimbsAndReleasingFalls(){
		Launch();
		Play("click OnClicks.StartGame", "hold", "wait 0.5");
		float held = plane.transform.position.y;
		Assert.True(held > 0.2f);

		Play("release", "wait 1");
		float falling = plane.transform.position.y;
		// The two samples are 0.2 seconds apart, and the later one must be lower by more than 0.1.
		Play("wait 0.2");
		Assert.True(plane.transform.position.y < falling - 0.1f);
	}

	[Fact]
	public void LeavingTheScreen_Kills(){
		Launch();
		// Three seconds of unbroken holding carries the plane off the top, which must remove it
		// and open the game-over panel.
		Play("click OnClicks.StartGame", "hold", "wait 3");

		Assert.Null(plane);
		Assert.True(data.panelGameOver.activeSelf);
	}

	[Fact]
	public void Scoring_CountsEachEnemyPassedAndShowsANewRecordOnce(){
		// With BestScore=1 the first enemy passed only ties the record, so NewRecord must stay
		// hidden until the second point.
		Launch("BestScore=1");
		Play("click OnClicks.StartGame", "hold");
		// Flies at height -2.3 for up to 30 seconds and stops as soon as the goal holds.
		Fly(-2.3f, 30, () => data.scores == 1);
		Assert.False(data.NewRecord.enabled);
		Fly(-2.3f, 30, () => data.scores == 2);
		Assert.True(data.NewRecord.enabled);
		Assert.Equal(2, Saved("BestScore"));

		// After 2.1 more seconds the banner must be gone, and it must not come back for later
		// points even though BestScore keeps following the score.
		Fly(-2.3f, 2.1f);
		Assert.False(data.NewRecord.enabled);
		Fly(-2.3f, 30, () => data.scores >= 3);
		Assert.False(data.NewRecord.enabled);
		Assert.Equal(data.scores, Saved("BestScore"));
	}

	[Fact]
	public void Traffic_ComesFromThePoolsMovesLeftAndGoesBackOffScreen(){
		Launch();
		Play("click OnClicks.StartGame", "hold");
		// The plane must survive 90 seconds at -2.3. Every enemy, mountain and cloud found must
		// then move left and lie between x -13.5 and 12, so objects are taken back before they
		// drift far off screen.
		Fly(-2.3f, 90);

		Assert.NotNull(plane);
		foreach (System.Type kind in new[] { typeof(Move_Enemies), typeof(Move_Mountain), typeof(Move_Clouds) }) {
			Object[] moving = Object.FindObjectsOfType(kind);
			Assert.NotEmpty(moving);
			Assert.All(moving, m => Assert.True(((Component)m).GetComponent<Rigidbody2D>().velocity.x < 0));
			Assert.All(moving, m => Assert.InRange(((Component)m).transform.position.x, -13.5f, 12));
		}
	}

	[Fact]
	public void ScoreBands_SetTheTrafficSpeeds(){
		Launch();
		Play("click OnClicks.StartGame");
		// Crash ends the run so the plane cannot collide. The score is then forced to 12, and
		// enemy speeds are sampled once a second for 15 seconds after a 15-second wait.
		Crash();
		data.scores = 12;
		Play("wait 15");
		var speeds = new System.Collections.Generic.List<float>();
		for (int second = 0; second < 15; second++) {
			Play("wait 1");
			speeds.AddRange(Object.FindObjectsOfType(typeof(Move_Enemies)).Select(e => ((Component)e).GetComponent<Rigidbody2D>().velocity.x));
		}

		// At a score of 12, enemies must appear at both -5 and -6 and never outside that range,
		// while every mountain moves at exactly -8.
		Assert.Contains(-6, speeds);
		Assert.Contains(-5, speeds);
		Assert.All(speeds, v => Assert.InRange(v, -6, -5));
		Assert.All(Object.FindObjectsOfType(typeof(Move_Mountain)), m => Assert.Equal(-8, ((Component)m).GetComponent<Rigidbody2D>().velocity.x));
	}

	[Fact]
	public void Star_AddsAStarSavedAtOnce(){
		Launch();
		Play("click OnClicks.StartGame", "hold");
		// First flies until a star exists, then flies at that star's height for up to 3 seconds to
		// catch it; the count must reach 1 both in Data and in PlayerPrefs.
		Fly(-2.3f, 30, () => FindObject<Move_Stars>() != null);
		Fly(FindObject<Move_Stars>().transform.position.y, 3);

		Assert.Equal((1, 1), (data.starsCount, Saved("StarsCount")));
	}

	[Fact]
	public void HittingAnEnemy_EndsTheRunAndBothExplode(){
		// With BestScore=4 and a score of 0, the game-over panel must show the saved best of 4,
		// and 4 is the score reported to the leaderboard.
		Launch("BestScore=4");
		Play("click OnClicks.StartGame", "hold");
		Move_Enemies enemy = FindObject<Move_Enemies>();
		// Holds the height of the first enemy found for up to 10 seconds so the two meet.
		Fly(enemy.transform.position.y, 10);

		Assert.Null(plane);
		Assert.False(enemy.gameObject.activeSelf);
		// One explosion clone each for the plane and the enemy.
		Assert.Equal(2, Count("explosion(Clone)"));
		Assert.True(data.audio_contact.isPlaying);
		Assert.True(data.panelGameOver.activeSelf);
		Assert.Equal("4", FindObject<GameOver>().bestScore.text);
		Assert.True(AdsManager.instance.bannerView.visible);
		Assert.Contains("score 4 reported to YOUR_LEADERBOARD_ID", output.ToString());

		// After 5.1 seconds both explosions must have left the scene.
		Play("wait 5.1");
		Assert.Equal(0, Count("explosion(Clone)"));
	}

	[Fact]
	public void HittingAnEnemy_WithEveryExplosionInUse_StillEndsTheRunAndRecyclesTheEnemy(){
		Launch();
		Play("click OnClicks.StartGame", "hold");
		Move_Enemies enemy = FindObject<Move_Enemies>();
		// Stops while the enemy is still under 2 units ahead of the plane, so the pool can be
		// emptied before contact.
		Fly(enemy.transform.position.y, 10, () => enemy.transform.position.x < plane.transform.position.x + 2);
		// Every explosion is taken, as when ten went off within the last 5 seconds.
		while (ObjPool.instance.explosions.getObj() != null) {
		}
		// Without any free explosion the hit must still remove the plane, deactivate the enemy,
		// play the sound, open the panel and raise rateCount to 1.
		Fly(enemy.transform.position.y, 10);

		Assert.Null(plane);
		Assert.False(enemy.gameObject.activeSelf);
		Assert.True(data.audio_contact.isPlaying);
		Assert.True(data.panelGameOver.activeSelf);
		Assert.Equal(1, Saved("rateCount"));
	}

	[Fact]
	public void EveryThirdDeath_OffersTheRewardedAd(){
		Launch();
		Play("click OnClicks.StartGame");
		// Only the third death sets the rewarded-ad button and showAd, while RewAdCount goes 1, 2
		// and then back to 0.
		for (int death = 1; death <= 3; death++) {
			Crash();
			Assert.Equal(death == 3, data.btnRewAd.activeSelf);
			Assert.Equal(death == 3, data.showAd);
			Assert.Equal(death % 3, Saved("RewAdCount"));
			Play("click OnClicks.reStartGame");
		}
	}

	[Fact]
	public void RewardedAd_FinishedGives25Stars(){
		Launch("StarsCount=10");
		Play("click OnClicks.StartGame");
		// Die(3) reaches the third death, where the ad is offered; the default Finished outcome
		// turns the saved 10 stars into 35.
		Die(3);
		Play("click OnClicks.ShowRewardedAd");

		Assert.Equal((35, 35), (data.starsCount, Saved("StarsCount")));
		Assert.False(data.btnRewAd.activeSelf);
		Assert.False(data.showAd);
	}

	[Fact]
	public void RewardedAd_SkippedOrFailedOnlyHidesTheButton(){
		foreach (ShowResult outcome in new[] { ShowResult.Skipped, ShowResult.Failed }) {
			Launch("StarsCount=10");
			Play("click OnClicks.StartGame");
			Die(3);
			// Set after the deaths so only the ad result changes; the 10 stars must stay as they
			// are.
			Advertisement.outcome = outcome;
			Play("click OnClicks.ShowRewardedAd");

			Assert.Equal((10, 10), (data.starsCount, Saved("StarsCount")));
			Assert.False(data.btnRewAd.activeSelf);
		}
	}

	[Fact]
	public void Restart_ShowsTheInterstitialWhenTheDeathSetShowAdThenStartsAFreshRun(){
		Launch();
		Play("click OnClicks.StartGame");
		// The first restart must not show the interstitial. The third death sets showAd, so the
		// restart after it must show the interstitial and begin a fresh frozen run with score 0, a
		// plane, no panel and the banner hidden.
		Crash();
		Play("click OnClicks.reStartGame");
		Assert.DoesNotContain("interstitial shown", output.ToString());
		Crash();
		Play("click OnClicks.reStartGame");
		Crash();
		Play("click OnClicks.reStartGame");

		Assert.Contains("[ads] interstitial shown", output.ToString());
		Assert.Equal(0, data.scores);
		Assert.NotNull(plane);
		Assert.False(data.panelGameOver.activeSelf);
		Assert.False(AdsManager.instance.bannerView.visible);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void RatePrompt_OpensOnTheFifthDeathWithABestOf15UnlessRated(){
		Launch("BestScore=15");
		Play("click OnClicks.StartGame");
		// With BestScore=15 the prompt opens on the fifth death only. Relaunching with
		// BestScore=14 writes a save holding only that key, and five more deaths must leave the
		// prompt closed.
		for (int death = 1; death <= 5; death++) {
			Crash();
			Assert.Equal(death == 5, data.panelRateIt.activeSelf);
			Play("click OnClicks.reStartGame");
		}
		Launch("BestScore=14");
		Play("click OnClicks.StartGame");
		Die(5);
		Assert.False(data.panelRateIt.activeSelf);
	}

	[Fact]
	public void RateIt_YesRatesNoClosesNeverStopsThePrompt(){
		Launch("BestScore=15");
		Play("click OnClicks.StartGame");
		Die(5);
		// No only closes the panel with rated still 0. Never stores 29 under rated, after which
		// five more deaths must not open it, and Yes still opens data.rateLink.
		Play("click OnClicks.RateIt No");
		Assert.False(data.panelRateIt.activeSelf);
		Assert.Equal(0, Saved("rated"));

		Play("click OnClicks.RateIt Never");
		Assert.Equal(29, Saved("rated"));
		Play("click OnClicks.reStartGame");
		Die(5);
		Assert.False(data.panelRateIt.activeSelf);

		Play("click OnClicks.RateIt Yes");
		Assert.Contains("[open] " + data.rateLink, output.ToString());
	}
}
