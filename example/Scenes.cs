// The game's three scenes, built as the engine's scene files would hold them: every object, tag,
// layer and field that the scripts look up, with blank placeholder sprites and clips.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register ()
	{
		Host.Scene (0, Splash);
		Host.Scene (1, Game);
		Host.Scene (2, AnalyticsTest);
	}

	static GameObject Obj (string name, float x, float y, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.position = (parent == null ? Vector3.zero : parent.position) + new Vector3 (x, y, 0);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	static T Add<T> (GameObject go) where T : Component
	{
		return go.AddComponent<T> ();
	}

	static SpriteRenderer Sprite (GameObject go, bool shown = true)
	{
		SpriteRenderer r = Add<SpriteRenderer> (go);
		r.sprite = new Sprite (go.name);
		r.enabled = shown;
		return r;
	}

	static BoxCollider2D Box (GameObject go, float w, float h, bool trigger = false)
	{
		BoxCollider2D box = Add<BoxCollider2D> (go);
		box.size = new Vector2 (w, h);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Ui (string name, Transform parent, bool active = true, string tag = null)
	{
		GameObject go = Obj (name, 0, 0, parent, tag);
		Add<RectTransform> (go);
		go.SetActive (active);
		return go;
	}

	static Text Label (string name, Transform parent, string text, string tag = null)
	{
		Text t = Add<Text> (Ui (name, parent, true, tag));
		t.text = text;
		return t;
	}

	static Image Picture (string name, Transform parent, bool active = true, string tag = null)
	{
		Image i = Add<Image> (Ui (name, parent, active, tag));
		i.sprite = new Sprite (name);
		return i;
	}

	static GameObject MainCamera ()
	{
		GameObject cam = Obj ("Main Camera", 0, 0, null, "MainCamera");
		cam.transform.position = new Vector3 (0, 0, -10);
		Add<Camera> (cam);
		return cam;
	}

	static void Splash ()
	{
		MainCamera ();
		Add<startingScript> (Obj ("Splash", 0, 0));
		Transform canvas = Obj ("Canvas", 0, 0).transform;
		Label ("Title", canvas, "Tap play");
		Picture ("PlayButton", canvas);
	}

	static void AnalyticsTest ()
	{
		MainCamera ();
		Add<FlurryAnalyticsTest> (Obj ("Analytics Test", 0, 0));
	}

	static readonly string[] targets = { "crystal", "earth", "fruit", "rock", "rubber", "volcano" };

	static void Game ()
	{
		// Targets meet batted balls only: a thrown ball is on Default, a batted one on Ball. They
		// rise from under the ground, through it.
		Physics2D.IgnoreLayerCollision (0, LayerMask.NameToLayer ("bubble"));
		Physics2D.IgnoreLayerCollision (LayerMask.NameToLayer ("platform"), LayerMask.NameToLayer ("bubble"));
		// The world: batsman on the left, thrower on the right, ground top at y -6.
		GameObject ground = Obj ("Ground", 0, -7.5f, null, "Ground");
		ground.layer = LayerMask.NameToLayer ("platform");
		Box (ground, 40, 3);
		Sprite (ground);
		Box (Obj ("Platform", 8, -6.5f, null, "platform"), 16, 1);
		GameObject rocks = Obj ("Rocks", 0, -10);
		Sprite (rocks);
		GameObject shadow = Obj ("Shadow", 12, -6.2f, null, "shadowG");
		shadow.transform.localScale = new Vector3 (1, 0.3f, 1);
		Sprite (shadow);

		GameObject player = Obj ("Player", -10, -4.5f, null, "Player");
		batScript bat = Add<batScript> (player);
		GameObject batsman = Obj ("Batsman", 0, 0, player.transform);
		Sprite (Obj ("Body", 0, 0, batsman.transform));
		Sprite (Obj ("Helmet", 0, 1.5f, batsman.transform));
		GameObject batObj = Obj ("Bat", 0.6f, -0.3f, player.transform, "bat");
		Add<realBatScript> (batObj);
		BoxCollider2D batBox = Box (batObj, 0.6f, 3.8f);
		batBox.enabled = false;
		Animator playerAnim = Add<Animator> (player);
		playerAnim.enabled = false;
		// A swing holds the bat out while its clip plays, and ends in complteAnim.
		playerAnim.AddClip ("hitAnim", 0.4f, "complteAnim", batBox);
		playerAnim.AddClip ("platAnim", 0.4f, "complteAnim", batBox);

		GameObject stumpObj = Obj ("Stump", -11.5f, -4.5f, null, "stump");
		Box (stumpObj, 0.6f, 3.8f, true);
		Stump stump = Add<Stump> (stumpObj);
		stump.stumped = new AudioClip ("stumped");
		Add<AudioSource> (stumpObj);
		Add<Animator> (stumpObj).AddClip ("animation", 1f, "letsSHowGameOver");

		GameObject planet = Obj ("PlanetEffect", 0, 0, null, "planetDestoryG");
		Sprite (planet, false);
		Animator planetAnim = Add<Animator> (planet);
		foreach (string t in targets)
			planetAnim.AddClip (t, 0.5f, "stopPlanetDestAnim");
		Add<dirtAnimScript> (planet);
		GameObject scoreImg = Obj ("ScoreImage", 0, 0, null, "scoreG");
		Sprite (scoreImg, false);
		Add<scoreScript> (scoreImg).scoreImgs = Enumerable.Range (1, 6).Select (n => new Sprite ("score" + n)).ToArray ();

		GameObject maker = Obj ("BubbleMaker", -2, -8, null, "bubbleMaker");
		bubbleMakerScript makerScript = Add<bubbleMakerScript> (maker);
		makerScript.timeAfterMakeBubble = 1.5f;
		makerScript.allBubblePrefab = targets.Select (Target).ToArray ();

		GameObject far = Obj ("Stars", 0, 0);
		far.transform.position = new Vector3 (0, 0, 10);
		Box (far, 30, 16).enabled = false;
		Sprite (far);
		GameObject near = Obj ("Planet", 5, 3);
		near.transform.position = new Vector3 (5, 3, 4);
		Box (near, 4, 4).enabled = false;
		Sprite (near);
		near.AddComponent<bgScript> ().twoImg = false;
		far.AddComponent<bgScript> ();
		GameObject villain = Obj ("Villain", 11, -1.2f);
		Box (villain, 2, 2, true);
		Sprite (villain);
		Add<villianScript> (villain);

		// The camera carries the game manager; the top collider sits above the screen.
		GameObject cam = MainCamera ();
		Add<AudioSource> (cam).clip = new AudioClip ("music");
		gameManager gm = Add<gameManager> (cam);
		GameObject upper = Obj ("UpperCollider", 0, 8);
		Box (upper, 30, 1);
		Add<cameraAdjustmentScript> (cam).upperCollider = upper.transform;

		Transform canvas = Obj ("Canvas", 0, 0).transform;
		GameObject career = Obj ("Career", 0, 0);
		impScript imp = Add<impScript> (career);
		gm.startingUI = Ui ("StartMenu", canvas);
		Image soundOnStart = Picture ("SoundOnStart", gm.startingUI.transform);
		Image soundOffStart = Picture ("SoundOffStart", gm.startingUI.transform, false);
		GameButtons (gm.startingUI.transform, "PlayButton");
		imp.nxtBallTxt = Label ("NextBallHint", gm.startingUI.transform, "");
		imp.nxtBallImg = Picture ("NextBallHintImage", gm.startingUI.transform);
		gm.howToPlayUI = Ui ("HowToPlay", canvas);
		Label ("HowToPlayText", gm.howToPlayUI.transform, "Hit the ball into the targets; keep it off the stump");
		imp.nxtBallTxt2 = Label ("NextBallHint2", gm.howToPlayUI.transform, "");
		imp.nxtBallImg2 = Picture ("NextBallHintImage2", gm.howToPlayUI.transform);
		Picture ("GoButton", gm.howToPlayUI.transform);

		gm.duringGamePlay = Ui ("GamePlay", canvas);
		Transform play = gm.duringGamePlay.transform;
		gm.scoreText = Label ("Score", play, "0", "GamePlayUIT");
		gm.pausePlayBtns = new[] { Picture ("PauseButton", play, true, "GamePlayUIT").gameObject, Picture ("ResumeButton", play, false, "GamePlayUIT").gameObject };
		Picture ("HitButton", play, true, "GamePlayUIT");
		Picture ("BlockButton", play, true, "GamePlayUIT");
		Image nextBall = Picture ("NextBall", play, true, "GamePlayUIT");
		gm.timerTxt = Label ("Timer", play, "3");
		gm.timerTxt.gameObject.SetActive (false);
		gm.soundBtns = new[] { soundOnStart.gameObject, soundOffStart.gameObject, Picture ("SoundOn", canvas, true, "GamePlayUIT").gameObject, Picture ("SoundOff", canvas, false, "GamePlayUIT").gameObject };

		gm.gameOver = Ui ("GameOver", canvas, false);
		lastSceneScript last = Add<lastSceneScript> (gm.gameOver);
		Transform board = Ui ("Board", gm.gameOver.transform).transform;
		last.highScoreTxt = Label ("BestScore", board, "");
		last.totalScoreTxt = Label ("CareerTotal", board, "");
		last.scoreTxt = Label ("RunScore", board, "");
		last.nxtBallTxt = Label ("NextBallText", board, "");
		last.nxtBallImg = Picture ("NextBallImage", board);
		last.nxtBallTxt2 = Label ("NextBallText2", board, "");
		last.nxtBallImg2 = Picture ("NextBallImage2", board);
		last.lineImg = Picture ("Line", board);
		GameButtons (board, "RestartButton", "ShareButton");
		last.scrollPanel = Ui ("ScrollPanel", board);
		UImovingScript scroll = Add<UImovingScript> (last.scrollPanel);
		scroll.enabled = false;
		scroll.displayText = Label ("ScrollText", last.scrollPanel.transform, "Every run adds to your career score: new balls unlock as it grows");
		scroll.displayText.rectTransform.sizeDelta = new Vector2 (300, 40);
		gm.hideDuringScreenShot = new[] { board.gameObject };
		gm.scoreForScreenShot = Obj ("ShareScore", 0, 2);
		Add<TextMesh> (gm.scoreForScreenShot);
		gm.imgForScreenShot = Obj ("ShareBadge", 0, 4);
		Sprite (gm.imgForScreenShot);

		gm.player = player.transform;
		gm.playerGM = batsman;
		gm.grnd = ground.transform;
		gm.rocks = rocks.transform;
		gm.afterRunsUnlockArray = new[] { 25, 50, 100, 150, 200, 300, 400, 500, 650, 800, 1000, 1200, 1500, 1800, 2200, 2600, 3000 };
		gm.allClips = targets.Select (t => new AudioClip (t)).Concat (new[] { new AudioClip ("fifty") }).ToArray ();
		gm.iosLeaderBoardID = new[] { "total_score", "best_score" };
		gm.androidLeaderID = new[] { "total_score", "best_score" };
		gm.androidAchivID = new[] {
			new androidAchivment { score = 10, ID = "score_10" },
			new androidAchivment { score = 100, ID = "score_100" },
			new androidAchivment { score = 50, isCarear = true, ID = "career_50" }
		};
		gm.iosAchivID = gm.androidAchivID.Select (a => new iosAchivment { score = a.score, isCarear = a.isCarear, ID = a.ID }).ToArray ();

		GameObject thrower = Obj ("Thrower", 12, -3.2f, null, "thrower");
		Add<extraHelperScript> (Obj ("Wheel", 0, -1.5f, thrower.transform));
		newThrowerScript ts = Add<newThrowerScript> (thrower);
		ts.numbOfPreCreatedBalls = 2;
		ts.nxtBallImg = nextBall;
		ts.allPrefabGameObj = Enum.GetValues (typeof(typeOfBall)).Cast<typeOfBall> ().Select (Ball).ToArray ();
		ts.realNameOfBalls = new[] { "Blinker", "Surprise", "Floater", "Rocket", "Magician", "Bouncer", "Twister", "Hopper",
			"Double Hopper", "Slow Starter", "Fast Starter", "Wave", "Tickler", "Arrow", "Stop-Go", "Bullet", "Spinner" };
	}

	// Blank placeholder buttons, with the two of the phone's game services.
	static void GameButtons (Transform parent, params string[] names)
	{
		foreach (string name in names.Concat (new[] { "AchievementsButton", "LeaderboardButton" }))
			Picture (name, parent);
	}

	static GameObject Target (string name, int level)
	{
		GameObject t = Obj (name, 0, 0, null, "bubble");
		t.layer = LayerMask.NameToLayer ("bubble");
		Sprite (t);
		Add<Rigidbody2D> (t).gravityScale = 0;
		Add<CircleCollider2D> (t).radius = 1f;
		Add<bubbleScript> (t);
		return Host.Prefab (t);
	}

	// One ball a kind: speeds, gravities and waits that bring each pattern to the batsman.
	static GameObject Ball (typeOfBall kind)
	{
		GameObject b = Obj (kind.ToString (), 0, 0, null, "ball");
		Add<Rigidbody2D> (b);
		Sprite (b);
		Add<CircleCollider2D> (b).radius = 0.3f;
		Add<newBallScript> (b);
		if (kind == typeOfBall.normal)
			return Host.Prefab (b);
		ballHelper h = Add<ballHelper> (b);
		h.whtKindOfBall = kind;
		h.speedOfFastNFuriousBall = 1500;
		h.gravity = -200;
		h.ballWaitingTime = 0.4f;
		switch (kind) {
		case typeOfBall.blinkBall:
		case typeOfBall.supriseBlinkBall:
			GameObject trail = Obj (kind + " trail", 0, 0);
			Sprite (trail);
			Add<Animator> (trail);
			h.blinkToFollowGm = Host.Prefab (trail);
			h.ballWaitingTime = 0.15f;
			break;
		case typeOfBall.custGravityBall:
			h.speedOfFastNFuriousBall = 12;
			h.gravity = -1;
			break;
		case typeOfBall.fastBall:
			h.speedOfFastNFuriousBall = 35;
			h.gravity = -1;
			Add<Animator> (b);
			GameObject flame = Obj ("Flame", 0.4f, 0, b.transform);
			Sprite (flame, false);
			Add<Animator> (flame);
			Add<fastBallExtraScript> (b).animName = "burn";
			break;
		case typeOfBall.magicalBall:
			// Light on gravity, so that it still meets the bat after its stops.
			b.GetComponent<Rigidbody2D> ().gravityScale = 0.3f;
			h.speedOfFastNFuriousBall = 1000;
			h.ballWaitingTime = 0.5f;
			break;
		case typeOfBall.bouncingBall:
			// Heavy enough to meet the ground before the batsman, and bounce up off it.
			b.GetComponent<Rigidbody2D> ().gravityScale = 2;
			b.GetComponent<CircleCollider2D> ().sharedMaterial = new PhysicsMaterial2D { bounciness = 0.8f };
			break;
		case typeOfBall.normalTwistBall:
			h.speedOfFastNFuriousBall = -1200;
			h.ballWaitingTime = 0.5f;
			break;
		case typeOfBall.gugaliBall:
			h.speedOfFastNFuriousBall = 2100;
			break;
		case typeOfBall.slowFast:
		case typeOfBall.fastAndFuriousBall:
			h.gravity = -300;
			break;
		case typeOfBall.slowFastSlowFast:
			h.ballWaitingTime = 0.3f;
			break;
		case typeOfBall.bulletBall:
			h.speedOfFastNFuriousBall = 2400;
			break;
		}
		return Host.Prefab (b);
	}
}
