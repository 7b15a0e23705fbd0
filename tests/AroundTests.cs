/*
 * Plays the game through the Play helper: each case starts a scene, feeds it scripted commands
 * such as "play", "go", "wait n" and "hit", and then checks the game manager's objects,
 * Time.timeScale and the lines the stubs print. Ads, analytics, sharing and game services show up
 * only in that printed text, so most checks look for a line's prefix or count how often it
 * appears.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1, 10 to 14, 21 and 23: the splash, pausing, sound, sharing, game services, ads, the
// analytics test screen and the back key.
public class AroundTests
{
	[Fact]
	public void SplashPlayLoadsTheGame ()
	{
		Play.Start (0);
		Assert.NotNull (Play.Find ("Splash"));
		// Scene 0 is the splash, and "play" there moves to level 1, where the thrower and the
		// starting UI appear.
		Play.Do ("play");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Null (Play.Find ("Splash"));
		Assert.NotNull (GameObject.FindWithTag ("thrower"));
		Assert.True (Play.Gm.startingUI.activeSelf);
	}

	[Fact]
	public void PauseStopsTheGameAndResumeCountsDownThreeTwoOne ()
	{
		Play.Start ();
		Play.Do ("play", "go", "wait 1.6");
		GameObject ball = Play.Ball;
		Play.Do ("pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Play.Gm.pausePlayBtns [1].activeSelf);
		Vector3 at = ball.transform.position;
		Play.Do ("wait 1");
		// Only x is compared. With timeScale at 0, a second of waiting must not move the ball.
		Assert.Equal (at.x, ball.transform.position.x);
		Play.Do ("resume");
		Assert.False (ball.activeSelf);
		// The countdown shows 3, 2 and 1, one per second of waiting, while timeScale stays 0. Play
		// comes back only after it ends.
		foreach (string shown in new[] { "3", "2", "1" }) {
			Assert.Equal (shown, Play.Gm.timerTxt.text);
			Assert.Equal (0f, Time.timeScale);
			Play.Do ("wait 1");
		}
		Assert.False (Play.Gm.timerTxt.gameObject.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Play.Gm.pausePlayBtns [0].activeSelf);
		Play.Do ("wait 0.6");
		// The same ball object comes back into play, not a new one.
		Assert.Same (ball, Play.Ball);
	}

	[Fact]
	public void LeavingTheAppPausesOnceAndComingBackLeavesBattedBallsInPlay ()
	{
		Play.Start ();
		Play.Do ("background");
		// On the start screen, leaving the app does not pause anything.
		Assert.Equal (1f, Time.timeScale);
		Play.Do ("play", "go", "wait 2.0", "hit", "wait 0.3", "background");
		Assert.Equal (0f, Time.timeScale);
		// Leaving while counting down keeps the countdown going.
		Play.Do ("resume", "background", "wait 1.1");
		// Resuming starts at 3, and 1.1 s later it reads 2 even though the app was left in
		// between.
		Assert.Equal ("2", Play.Gm.timerTxt.text);
		Play.Do ("foreground");
		// A ball batted before leaving still counts as hit, so it stays in play after the return.
		Assert.True (Play.Ball.GetComponent<newBallScript> ().didHitBat);
		Play.Do ("wait 3.1");
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void SoundOffFlipsTheVisibleButtonsAndSilencesClips ()
	{
		Play.Start ();
		gameManager gm = Play.Gm;
		Play.Do ("sound off");
		// The four sound buttons swap which pair is visible. The same pattern comes back after a
		// game has started.
		Assert.Equal (new[] { false, true, true, false }, gm.soundBtns.Select (b => b.activeSelf));
		Play.Do ("sound on", "play", "go", "sound off");
		Assert.Equal (new[] { true, false, false, true }, gm.soundBtns.Select (b => b.activeSelf));
		Assert.Contains ("[audio] pause music", Play.Printed);
		Play.Do ("wait 2.0", "hit", "wait 3");
		Assert.Equal (1, gm.score);
		// The hit scores 1, but with sound off its clips print nothing, while music pauses and
		// later plays again.
		Assert.DoesNotContain ("[audio] crystal", Play.Printed);
		Assert.DoesNotContain ("[audio] stumped", Play.Printed);
		Play.Do ("sound on");
		Assert.Contains ("[audio] play music", Play.Printed);
	}

	[Fact]
	public void ShareShowsTheScoreForOneFrameThenRestoresTheScreen ()
	{
		Play.Start ();
		Play.Do ("play", "go", "wait 2.0", "hit", "wait 3");
		gameManager gm = Play.Gm;
		gm.takeScreenShot ();
		// In the frame of the call, the score text is set to 1 and the other screen parts are
		// hidden. After one more Host.Frame the share line carries the stub screen's 1280x720, and
		// everything hidden is shown again.
		Assert.True (gm.scoreForScreenShot.activeSelf);
		Assert.Equal ("1", gm.scoreForScreenShot.GetComponent<TextMesh> ().text);
		Assert.False (gm.hideDuringScreenShot [0].activeSelf);
		Assert.False (gm.playerGM.transform.GetChild (0).gameObject.activeSelf);
		Host.Frame ();
		Assert.Contains ("#score 1 | image 1280x720", Play.Printed);
		Assert.False (gm.scoreForScreenShot.activeSelf);
		Assert.False (gm.imgForScreenShot.activeSelf);
		Assert.True (gm.hideDuringScreenShot [0].activeSelf);
		Assert.True (gm.playerGM.transform.GetChild (1).gameObject.activeSelf);
	}

	[Fact]
	public void AchievementsAndLeaderboardsShowOnPhonesOnly ()
	{
		Play.Start (1, RuntimePlatform.LinuxPlayer);
		Play.Do ("achievements", "leaderboard", "play", "go", "wait 3.5");
		// Both prefixes cover the Game Center and Google Play Games lines, so on Linux no service
		// is reached at all.
		Assert.DoesNotContain ("[Game", Play.Printed);
		Assert.DoesNotContain ("[Google", Play.Printed);
		Play.Start (1, RuntimePlatform.IPhonePlayer, "totalScore", 60);
		Assert.Contains ("[Game Center] signed in", Play.Printed);
		Play.Do ("play", "go", "wait 3.5", "leaderboard", "achievements");
		// With no hit, this game scores 0, shown beside the saved total of 60. Since 60 already
		// passes 50, career_50 is posted at 100.
		Assert.Contains ("[Game Center] leaderboards: best_score=0 total_score=60", Play.Printed);
		Assert.Contains ("[Game Center] achievements: career_50=100", Play.Printed);
		Play.Start (1, RuntimePlatform.Android);
		Play.Do ("achievements");
		Assert.Contains ("[Google Play Games] achievements:", Play.Printed);
	}

	[Fact]
	public void CareerAchievementsReadTheTotalAndOthersThisScore ()
	{
		Play.Start (1, RuntimePlatform.Android, "totalScore", 49);
		Play.Do ("play", "go", "wait 2.0", "hit", "wait 3");
		var posted = GooglePlayGames.PlayGamesPlatform.Instance.progress;
		// The saved 49 plus this game's single point makes 50, so career_50 is the only key
		// posted. score_10 joins it once a game over comes with a score of 10.
		Assert.Equal (new[] { "career_50" }, posted.Keys);
		Play.Do ("restart");
		Play.Gm.score = 10;
		Play.Gm.showGameOver = true;
		Assert.Equal (new[] { "career_50", "score_10" }, posted.Keys.OrderBy (k => k));
	}

	[Fact]
	public void InterstitialIsAskedForOnceAndShownEveryFourthGameOver ()
	{
		Play.Start ();
		Play.Do ("wait 1");
		Assert.Equal (1, Play.Count ("[ads] interstitial asked for"));
		Assert.DoesNotContain ("[ads] banner hidden", Play.Printed);
		Play.Do ("play", "go", "wait 3.5");
		Assert.Contains ("[ads] banner hidden", Play.Printed);
		// With over running from 2 to 4, the check before each restart shows that nothing was
		// shown after game overs 1 to 3. The fourth, after the loop, shows one ad and asks for
		// another, which gives two requests in all.
		for (int over = 2; over <= 4; over++) {
			Assert.DoesNotContain ("[ads] interstitial shown", Play.Printed);
			Play.Do ("restart", "wait 3.5");
		}
		Assert.Equal (4, Play.Count ("[analytics] HighScore"));
		Assert.Equal (1, Play.Count ("[ads] interstitial shown"));
		Assert.Equal (2, Play.Count ("[ads] interstitial asked for"));
	}

	[Fact]
	public void FailedInterstitialIsAskedForAgainAndNeverShown ()
	{
		Play.Reset ();
		// AdmobAd.Reset clears noFill, so it is set after Play.Reset and before the game starts,
		// and the very first request already fails.
		AdmobAd.noFill = true;
		Program.Start (1);
		Play.Do ("play", "go", "wait 3.5");
		// Each failure leads to another request, so one game of 3.5 s makes more than two. No show
		// is ever tried without a filled ad.
		Assert.True (Play.Count ("[ads] interstitial asked for") > 2);
		for (int over = 2; over <= 4; over++)
			Play.Do ("restart", "wait 3.5");
		Assert.DoesNotContain ("[ads] interstitial shown", Play.Printed);
		Assert.DoesNotContain ("[ads] no interstitial ready", Play.Printed);
	}

	[Fact]
	public void AnalyticsScreenButtonsLogTheirEvents ()
	{
		Play.Start (2);
		// The buttons form three columns of width (720 − 40) / 3 ≈ 226.7 with 10-unit gaps,
		// clicked at their left edges 20, 256.7 and 493.3 on two rows. Rect.Contains takes in the
		// left edge, so each click hits.
		float w = (720 - 40) / 3f;
		foreach (float y in new[] { 120f, 220f })
			foreach (float x in new[] { 20f, 30 + w, 40 + 2 * w })
				Play.Do ("click " + x + " " + y);
		// The trailing "\n" proves that no parameter block follows the event name.
		Assert.Contains ("[analytics] TEST_EVENT_NO_PARAMS_Android\n", Play.Printed);
		Assert.Contains ("[analytics] TEST_EVENT_WITH_PARAMS_Android {key0=val0, key1=val1, key2=val2}", Play.Printed);
		Assert.Contains ("[analytics] timed TEST_EVENT_TIMED_Android\n", Play.Printed);
		Assert.Contains ("[analytics] timed TEST_EVENT_TIMED_WITH_PARAMS_Android {key0=val0", Play.Printed);
		Assert.Contains ("[analytics] end TEST_EVENT_TIMED_Android after", Play.Printed);
		Assert.Contains ("[analytics] end TEST_EVENT_TIMED_WITH_PARAMS_Android {end_key0=end_val0, end_key1=end_val1, end_key2=end_val2} after", Play.Printed);
	}

	[Fact]
	public void BackKeyQuits ()
	{
		foreach (int scene in new[] { 1, 2 }) {
			Play.Start (scene);
			Play.Do ("escape");
			// Application.Quit in the stub sets Host.quit, for both level 1 and the analytics
			// scene.
			Assert.True (Host.quit);
		}
	}
}
