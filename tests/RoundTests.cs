/*
 * Drives whole rounds of the game through Play and checks what the game manager, thrower, balls,
 * targets and printed log show at each step. Each test rebuilds the host with Play.Start or
 * Play.Reset, issues button commands and waits with Play.Do, and uses Play.Until where the moment
 * of an event is not fixed. Because Play keeps the engine and the captured console output in
 * static state, every test begins from a fresh start rather than from a previous test's leftovers.
 * Flight and Changes are shared helpers: one samples a thrown ball every frame, the other counts
 * how often a sampled value changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 2 to 9 and 15: a round of play, from the start menu to game over and restart.
public class RoundTests
{
	[Fact]
	public void StartMenuAndHowToPlayLeadIntoPlay ()
	{
		Play.Start ();
		gameManager gm = Play.Gm;
		// The score text is fully transparent until play begins.
		Assert.Equal (0f, gm.scoreText.color.a);
		// Before the play button is pressed, go and hit are rejected with a printed message, and
		// the starting menu stays up.
		Play.Do ("go", "hit");
		Assert.Contains ("no such button here: go", Play.Printed);
		Assert.Contains ("no such button here: hit", Play.Printed);
		Assert.True (gm.startingUI.activeSelf);
		Play.Do ("play");
		Assert.False (gm.startingUI.activeSelf);
		Assert.True (gm.howToPlayUI.activeSelf);
		Play.Do ("go");
		Assert.False (gm.howToPlayUI.activeSelf);
		Assert.Equal (1f, gm.scoreText.color.a);
		Assert.Contains ("[ads] banner hidden", Play.Printed);
		// After 0.6 seconds the player and ground have settled at their play heights and no ball
		// is out yet. One more second later a ball is in flight, so the first throw comes between
		// 0.6 and 1.6 seconds after go.
		Play.Do ("wait 0.6");
		Assert.Equal (-4.5, gm.player.position.y, 3);
		Assert.Equal (-7.5, gm.grnd.position.y, 3);
		Assert.Null (Play.Ball);
		Play.Do ("wait 1");
		Assert.NotNull (Play.Ball);
	}

	[Fact]
	public void ThrowerPoolsTwoOfEachAndThrowsOneUnlockedBallAtATime ()
	{
		Play.Start (1, RuntimePlatform.Android, "unlockedBall", 1);
		newThrowerScript ts = Play.Thrower;
		// Counts only the thrower's direct children tagged ball, which make up the pre-built pool.
		Assert.Equal (36, Enumerable.Range (0, ts.transform.childCount).Count (i => ts.transform.GetChild (i).CompareTag ("ball")));
		Play.Do ("play", "go");
		HashSet<string> thrown = new HashSet<string> ();
		string shown = ts.nxtBallImg.sprite.name;
		GameObject last = null;
		// Each pass issues hit and is treated as one frame, so 60 * 30 passes cover thirty seconds
		// of play.
		for (int frame = 0; frame < 60 * 30; frame++) {
			Play.Do ("hit");
			GameObject[] inPlay = GameObject.FindGameObjectsWithTag ("ball");
			Assert.True (inPlay.Length <= 1);
			// A ball counts as newly thrown when it differs from the last one seen. Its name must
			// match the sprite that was shown as next before it appeared, because shown is only
			// refreshed after this check.
			if (inPlay.Length == 1 && inPlay [0] != last) {
				last = inPlay [0];
				Assert.Equal (shown, last.name);
				thrown.Add (last.name);
			}
			shown = ts.nxtBallImg.sprite.name;
		}
		// Batting on every frame for the whole span keeps the run from ending.
		Assert.False (Play.Gm.showGameOver);
		Assert.Equal (new[] { "blinkBall", "normal" }, thrown.OrderBy (n => n));
		// With the script's own pool of ten copies, each unlocked ball is still picked.
		Play.Reset (RuntimePlatform.Android, "unlockedBall", 1);
		// The scene is loaded by hand so the pool size can be set before the first frame runs.
		Scenes.Register ();
		Host.Load (1);
		Play.Thrower.numbOfPreCreatedBalls = 10;
		Host.Frame ();
		HashSet<string> next = new HashSet<string> ();
		// Twenty draws of the next ball are enough to see both unlocked kinds at least once.
		for (int i = 0; i < 20; i++) {
			Play.Thrower.creatingNewBall ();
			next.Add (Play.Thrower.nxtBallImg.sprite.name);
		}
		Assert.Equal (new[] { "blinkBall", "normal" }, next.OrderBy (n => n));
	}

	// Samples a thrown ball every frame until it leaves play: velocity, visibility, angle, place.
	static List<Vector3> Flight (typeOfBall kind, List<bool> shown, List<Vector2> at)
	{
		GameObject ball = Play.Throw (kind);
		List<Vector3> samples = new List<Vector3> ();
		// Stops after 600 frames or once the ball is deactivated. The three lists grow together,
		// so index i refers to the same frame in each of them.
		for (int i = 0; i < 600 && ball.activeSelf; i++) {
			Vector2 v = ball.GetComponent<Rigidbody2D> ().velocity;
			samples.Add (new Vector3 (v.x, v.y, ball.transform.localEulerAngles.z));
			shown.Add (ball.GetComponent<SpriteRenderer> ().enabled);
			at.Add (ball.transform.position);
			Host.Frame ();
		}
		return samples;
	}

	static int Changes (IEnumerable<float> values)
	{
		// Rounding to two decimals keeps float noise from counting as a change. For example, 1, 1,
		// 0, 0, 1 gives two changes. The input needs at least one value, or Range receives a count
		// of -1.
		float[] a = values.Select (v => (float)Math.Round (v, 2)).ToArray ();
		return Enumerable.Range (1, a.Length - 1).Count (i => a [i] != a [i - 1]);
	}

	[Fact]
	public void EachBallFliesItsOwnWay ()
	{
		// Play.Throw restarts the engine for each kind. Kinds without a case below get only the
		// two general checks.
		foreach (typeOfBall kind in Enum.GetValues (typeof(typeOfBall))) {
			List<bool> shown = new List<bool> ();
			List<Vector2> at = new List<Vector2> ();
			List<Vector3> f = Flight (kind, shown, at);
			List<float> vx = f.Select (s => s.x).ToList (), vy = f.Select (s => s.y).ToList ();
			Assert.True (Play.Gm.showGameOver, kind + " reaches the stump");
			// The ground's top is at -6 and a ball's radius 0.3: the ground holds every ball up.
			Assert.True (at.Min (p => p.y) > -5.75f, kind + " stays on the ground");
			switch (kind) {
			case typeOfBall.normal:
				// With the ground's top at -6 and a radius of 0.3, a lowest y below -5.65 means
				// the ball touched down.
				Assert.True (at.Min (p => p.y) < -5.65f, "the first throw comes in low and lands");
				break;
			case typeOfBall.bouncingBall:
				// The bounce is the first frame where vertical velocity turns from falling to
				// rising.
				int up = Enumerable.Range (1, vy.Count - 1).First (i => vy [i - 1] < 0 && vy [i] > 0);
				Assert.True (at [up].x > -9 && at [up].y < -5.65f, "bounces up off the ground before the bat");
				break;
			case typeOfBall.blinkBall:
				Assert.True (Changes (shown.Select (s => s ? 1f : 0f)) >= 4, "blinks");
				break;
			case typeOfBall.supriseBlinkBall:
				// Exactly two visibility switches over the whole flight, where a blink ball needs
				// at least four.
				Assert.Equal (2, Changes (shown.Select (s => s ? 1f : 0f)));
				break;
			case typeOfBall.custGravityBall:
			case typeOfBall.fastBall:
				// The sixth sample is taken so that the throw has already set its speed.
				Assert.Equal (kind == typeOfBall.fastBall ? -35f : -12f, vx [5]);
				break;
			case typeOfBall.normalTwistBall:
				Assert.Contains (0f, vx);
				Assert.Contains (-20f, vx.Select (x => (float)Math.Round (x, 2)));
				break;
			case typeOfBall.WTFBall:
			case typeOfBall.wtfBallTwoStop:
				// Counts reversals from leftward to rightward motion: one for WTFBall, two for
				// wtfBallTwoStop.
				Assert.Equal (kind == typeOfBall.WTFBall ? 1 : 2, Enumerable.Range (1, vx.Count - 1).Count (i => vx [i - 1] < 0 && vx [i] > 0));
				break;
			case typeOfBall.slowFast:
			case typeOfBall.fastAndFuriousBall:
				// Distinct keeps the order of first appearance, so this checks both which leftward
				// speeds occur and their order. The x < -1 filter drops stops and rightward motion
				// after the bat.
				float[] speeds = { -3.75f, -25f };
				if (kind == typeOfBall.fastAndFuriousBall)
					Array.Reverse (speeds);
				Assert.Equal (speeds, vx.Select (x => (float)Math.Round (x, 2)).Where (x => x < -1).Distinct ());
				break;
			case typeOfBall.sineWaveBall:
				Assert.True (Changes (vy.Select (y => (float)Math.Sign (y))) >= 2, "zigzags");
				break;
			case typeOfBall.gugaliBall:
			case typeOfBall.bulletBall:
			case typeOfBall.straightBall:
			case typeOfBall.newRotationalBall:
				float speed = kind == typeOfBall.gugaliBall ? -35f : kind == typeOfBall.bulletBall ? -40f : kind == typeOfBall.straightBall ? -25f : -22.5f;
				// The first sample is skipped, and every later one must hold the kind's speed.
				// Only gugaliBall ends up falling faster than 3, and only newRotationalBall
				// changes angle more than ten times.
				Assert.All (vx.Skip (1), x => Assert.Equal (speed, x, 2));
				Assert.Equal (kind == typeOfBall.gugaliBall, vy.Last () < -3);
				Assert.Equal (kind == typeOfBall.newRotationalBall, Changes (f.Select (s => s.z)) > 10);
				break;
			case typeOfBall.slowFastSlowFast:
				// Maps each sample to fast (below -10) or slow, then needs at least three switches
				// between the two.
				Assert.True (Changes (vx.Select (x => x < -10 ? 1f : 0f)) >= 3, "speeds up and slows down");
				break;
			}
		}
		// Set down at the ground in its slow phase, the ball turns upward once and stays so.
		GameObject slow = Play.Throw (typeOfBall.slowFastSlowFast);
		// Puts the ball at y -5.65, just above the ground surface for its radius.
		slow.transform.position = new Vector3 (slow.transform.position.x, -5.65f, 0);
		List<float> vySign = new List<float> ();
		for (int i = 0; i < 15; i++) {
			Host.Frame ();
			vySign.Add (Math.Sign (slow.GetComponent<Rigidbody2D> ().velocity.y));
		}
		Assert.True (Changes (vySign) <= 1, "bounces off the ground once");
		// Resuming sends the hidden blink ball back to the pool, and the same ball is thrown again.
		GameObject blink = Play.Throw (typeOfBall.blinkBall);
		Play.Until (() => !blink.GetComponent<SpriteRenderer> ().enabled, "the blink ball to hide");
		Play.Do ("pause", "resume");
		Play.Until (() => blink.activeSelf, "the blink ball thrown again");
		Assert.True (blink.GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void MagicalBallStopsEvenlyThenFiveBeforeTheBat ()
	{
		HashSet<int> counts = new HashSet<int> ();
		for (int seed = 0; seed < 4; seed++) {
			GameObject ball = Play.Throw (typeOfBall.magicalBall);
			// Disabling the stump and reseeding Unity's Random before toggling the ball off and on
			// lets each seed set the stops from this point. The ball's position here becomes the
			// start of the measured path.
			GameObject.FindWithTag ("stump").SetActive (false);
			UnityEngine.Random.seed = seed;
			ball.SetActive (false);
			ball.SetActive (true);
			float start = ball.transform.position.x, bat = GameObject.FindWithTag ("bat").transform.position.x;
			List<float> stops = new List<float> ();
			for (int i = 0; i < 400; i++) {
				// A stop is recorded when leftward velocity becomes zero or rightward across one
				// frame.
				bool moving = ball.GetComponent<Rigidbody2D> ().velocity.x < 0;
				Host.Frame ();
				if (moving && ball.GetComponent<Rigidbody2D> ().velocity.x >= 0)
					stops.Add (ball.transform.position.x);
			}
			// The last stop is excluded, so counts holds the number of even stops.
			counts.Add (stops.Count - 1);
			for (int k = 0; k < stops.Count; k++) {
				// The last stop is expected 5 units before the bat. The others split start to bat
				// evenly by the total stop count. For example, with start 10, bat 0 and three
				// stops, they are expected at about 6.67 and 3.33, then -5, each within 0.6.
				float at = k == stops.Count - 1 ? bat - 5 : start - (start - bat) / stops.Count * (k + 1);
				Assert.InRange (stops [k] - at, -0.6f, 0.6f);
			}
		}
		// Across the four seeds, both one and two even stops must occur.
		Assert.Equal (new[] { 1, 2 }, counts.OrderBy (c => c));
	}

	[Fact]
	public void BatSwingsOnceAndSendsTheBallBackRightAndUp ()
	{
		Play.Start ();
		Play.Do ("play", "go", "wait 2.0", "hit", "block");
		batScript bat = GameObject.FindWithTag ("Player").GetComponent<batScript> ();
		// Right after hit, the bat swings at speed 2.5. Half a second later it is back at 0.8.
		Assert.Equal (2.5f, bat.batSpeed);
		Play.Do ("wait 0.3");
		Vector2 v = Play.Ball.GetComponent<Rigidbody2D> ().velocity;
		Assert.True (Play.Ball.GetComponent<newBallScript> ().didHitBat);
		// A batted ball moves right faster than 20 and upward.
		Assert.True (v.x > 20 && v.y > 0);
		Play.Do ("wait 0.2", "block");
		Assert.Equal (0.8f, bat.batSpeed);
	}

	[Fact]
	public void BattedBallIntoATargetScoresAndShowsItsEffects ()
	{
		// example/play.txt's two hits: into a level 1 target, then a level 3 one.
		Play.Start ();
		Play.Do ("play", "go", "wait 2.0", "hit", "wait 1.7");
		Assert.Equal (1, Play.Gm.score);
		Assert.Contains ("[audio] crystal", Play.Printed);
		Play.Do ("hit");
		Play.Until (() => Play.Gm.score > 1, "a second batted ball in a target");
		// The level 3 target adds 3, so one plus three gives 4. The career total also reads 4
		// because the prefs started empty.
		Assert.Equal (4, Play.Gm.score);
		Assert.Equal (4, impScript.instance.totalScore);
		Assert.Contains ("[audio] fruit", Play.Printed);
		GameObject planet = GameObject.FindWithTag ("planetDestoryG");
		Assert.True (planet.GetComponent<SpriteRenderer> ().enabled);
		Assert.True (planet.GetComponent<Animator> ().GetBool ("fruit"));
		// The target effect hides after half a second, and the score3 image takes its place for
		// another half second.
		Play.Do ("wait 0.5");
		SpriteRenderer img = GameObject.FindWithTag ("scoreG").GetComponent<SpriteRenderer> ();
		Assert.False (planet.GetComponent<SpriteRenderer> ().enabled);
		Assert.True (img.enabled);
		Assert.Equal ("score3", img.sprite.name);
		Play.Do ("wait 0.5");
		Assert.False (img.enabled);
	}

	[Fact]
	public void TargetsRiseSwayAndVanishAfterFifteenSeconds ()
	{
		Play.Start ();
		Play.Do ("play", "go");
		// Until issues hit each step, so the bat keeps the run going while waiting for a target.
		Play.Until (() => GameObject.FindWithTag ("bubble") != null, "a target", "hit");
		GameObject target = GameObject.FindWithTag ("bubble");
		List<float> vx = new List<float> ();
		float y = target.transform.position.y;
		for (int i = 0; i < 120; i++) {
			Play.Do ("hit");
			vx.Add (Math.Sign (target.GetComponent<Rigidbody2D> ().velocity.x));
		}
		// Over 120 steps the target rises more than 3 units, and its horizontal direction changes
		// at least once.
		Assert.True (target.transform.position.y > y + 3);
		Assert.True (Changes (vx) >= 1, "sways");
		Play.Do ("wait 13");
		// Uses UnityEngine.Object's bool conversion, which is false once the target is destroyed.
		Assert.False (target);
	}

	[Fact]
	public void EachTargetLevelHasItsScoreImage ()
	{
		Play.Start ();
		dirtAnimScript planet = GameObject.FindWithTag ("planetDestoryG").GetComponent<dirtAnimScript> ();
		string[] names = { "crystal", "earth", "fruit", "rock", "rubber", "volcano" };
		for (int level = 1; level <= 6; level++) {
			// The level is passed as the x position, so each score image must appear at its own
			// level's place.
			planet.startPlanetAnim (new Vector3 (level, 0, 0), names [level - 1], level);
			Play.Do ("wait 0.55");
			GameObject img = GameObject.FindWithTag ("scoreG");
			Assert.Equal ("score" + level, img.GetComponent<SpriteRenderer> ().sprite.name);
			Assert.Equal (level, img.transform.position.x, 3);
		}
	}

	[Fact]
	public void FiftyPointClipPlaysAtEachStepAndAgainAfterRestart ()
	{
		Play.Start ();
		Play.Do ("play", "go");
		gameManager gm = Play.Gm;
		// The clip count grows by one at each multiple of 50 that is reached: 49 gives 0, 50 and
		// 99 give 1, and 100 and 120 give 2. Assigning the score alone triggers it.
		int[] scores = { 49, 50, 99, 100, 120 };
		int[] clips = { 0, 1, 1, 2, 2 };
		for (int i = 0; i < scores.Length; i++) {
			gm.score = scores [i];
			Assert.Equal (clips [i], Play.Count ("[audio] fifty"));
		}
		// The restart button only exists at game over, so game over is set first. After restart,
		// reaching 50 again plays the clip a third time.
		gm.showGameOver = true;
		Play.Do ("restart");
		gm.score = 50;
		Assert.Equal (3, Play.Count ("[audio] fifty"));
	}

	[Fact]
	public void CareerTotalUnlocksTheNextBallAtItsThreshold ()
	{
		// A career total of 24 plus this run's first point makes 25, which reaches the first
		// unlock threshold.
		Play.Start (1, RuntimePlatform.Android, "totalScore", 24);
		Assert.Equal (0, impScript.instance.unlockedBalls);
		Play.Do ("play", "go", "wait 2.0", "hit");
		Play.Until (() => Play.Gm.score > 0, "a batted ball in a target");
		Assert.Equal (25, impScript.instance.totalScore);
		Assert.Equal (1, impScript.instance.unlockedBalls);
		Assert.Contains ("which ball Unlocked Blinker", Play.Printed);
		Assert.Contains ("[analytics] Ball Unlocked Blinker", Play.Printed);
		HashSet<string> next = new HashSet<string> ();
		for (int i = 0; i < 20; i++) {
			Play.Thrower.creatingNewBall ();
			next.Add (Play.Thrower.nxtBallImg.sprite.name);
		}
		Assert.Equal (new[] { "blinkBall", "normal" }, next.OrderBy (n => n));
	}

	[Fact]
	public void BallInTheStumpEndsTheRun ()
	{
		// The run scores 1, so the high score stays 3 and the career total becomes 7 + 1 = 8. Both
		// are reported to Google Play Games.
		Play.Start (1, RuntimePlatform.Android, "totalScore", 7, "highScore", 3);
		Play.Do ("play", "go", "wait 2.0", "hit");
		Play.Until (() => Play.Gm.score > 0, "a batted ball in a target");
		Play.Do ("wait 3");
		gameManager gm = Play.Gm;
		Assert.True (gm.gameOver.activeSelf);
		Assert.False (gm.duringGamePlay.activeSelf);
		Assert.Contains ("[audio] stumped", Play.Printed);
		Assert.Contains ("[analytics] HighScore {Score=UserScore_1}", Play.Printed);
		lastSceneScript last = gm.gameOver.GetComponent<lastSceneScript> ();
		Assert.Equal (new[] { "1", "3", "8" }, new[] { last.scoreTxt.text, last.highScoreTxt.text, last.totalScoreTxt.text });
		Assert.StartsWith ("Blinker will be unlocked once your career score crosses 25", last.nxtBallTxt.text);
		Assert.Contains ("[Google Play Games] score 3 to best_score", Play.Printed);
		Assert.Contains ("[Google Play Games] score 8 to total_score", Play.Printed);
		// A score under 100 plays the sad animation.
		Assert.True (GameObject.FindWithTag ("Player").GetComponent<Animator> ().GetBool ("boldAnim"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("ball"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("bubble"));
		// Balls stay cleared after game over, with no further throws three seconds on.
		Play.Do ("wait 3");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("ball"));
	}

	[Fact]
	public void SadUnderOneHundredHappyFromOneHundred ()
	{
		foreach (int score in new[] { 99, 100 }) {
			Play.Start ();
			Play.Do ("play", "go");
			Play.Gm.score = score;
			Play.Gm.showGameOver = true;
			Animator anim = GameObject.FindWithTag ("Player").GetComponent<Animator> ();
			// 99 and 100 sit on either side of the boundary, so exactly one of the two animations
			// is on for each score.
			Assert.Equal (score < 100, anim.GetBool ("boldAnim"));
			Assert.Equal (score >= 100, anim.GetBool ("highScoreAnim"));
		}
	}

	[Fact]
	public void RestartBeginsANewRunFromZero ()
	{
		Play.Start ();
		Play.Do ("play", "go", "wait 2.0", "hit", "restart");
		// Restart is rejected during play. One hit before game over leaves the score at 1.
		Assert.Contains ("no such button here: restart", Play.Printed);
		Play.Until (() => Play.Gm.showGameOver, "game over");
		Assert.Equal (1, Play.Gm.score);
		Play.Do ("restart");
		Assert.False (Play.Gm.gameOver.activeSelf);
		Assert.True (Play.Gm.duringGamePlay.activeSelf);
		Assert.Equal (0, Play.Gm.score);
		// Restart clears the score and the stump's animation. Within 1.5 seconds a new ball and a
		// target are out again.
		Assert.False (GameObject.FindWithTag ("stump").GetComponent<Animator> ().GetBool ("animation"));
		Play.Do ("wait 1.5");
		Assert.NotNull (Play.Ball);
		Assert.NotNull (GameObject.FindWithTag ("bubble"));
	}

	[Fact]
	public void CareerStatsLastAcrossRunsAndSceneLoads ()
	{
		string file = System.IO.Path.GetTempFileName ();
		Play.Start ();
		// Prefs are pointed at a temporary file, so the stats saved here are read back by the next
		// Start.
		PlayerPrefs.file = file;
		Play.Do ("play", "go", "wait 2.0", "hit", "wait 3");
		Assert.Equal (1, impScript.instance.highScore);
		Play.Start ();
		PlayerPrefs.file = file;
		Assert.Equal (new[] { 1, 1, 0, 25 }, new[] { impScript.instance.highScore, impScript.instance.totalScore, impScript.instance.unlockedBalls, impScript.instance.nextBallUnlockAfter });
		impScript first = impScript.instance;
		Host.Load (1);
		Host.Frame ();
		// Loading the scene again keeps the first impScript instance and leaves only one object
		// carrying it.
		Assert.Same (first, impScript.instance);
		Assert.Single (Host.Objects, g => g.GetComponent<impScript> ());
		Assert.Equal ("Blinker will be unlocked once your career score crosses 25 Runs", Play.Find ("NextBallHint").GetComponent<UnityEngine.UI.Text> ().text);
		// The file is removed before the last start, so its stats do not carry over. With
		// unlockedBall at 17, the next-ball hint text is disabled.
		System.IO.File.Delete (file);
		Play.Start (1, RuntimePlatform.Android, "unlockedBall", 17);
		Assert.False (Play.Find ("NextBallHint").GetComponent<UnityEngine.UI.Text> ().enabled);
	}
}
