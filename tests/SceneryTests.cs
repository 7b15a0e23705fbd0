/*
 * Checks the parts of the scene around play: camera fitting per screen shape, background
 * scrolling, effects and the wheel, the fast ball's burn and facing, the villain stopping a batted
 * ball, the game-over text scroll, and coin storage. Each test starts a fresh engine through Play
 * and reads objects found by tag or name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 16 to 20 and 22: the camera, the background, effects, the villain, the scrolling text, coins.
public class SceneryTests
{
	[Fact]
	public void CameraFitsEachScreenShape ()
	{
		// Expected orthographic size and camera height for 16:9, 16:10, 3:2 and 4:3. Taller
		// screens get a larger size and a higher camera.
		int[,] screens = { { 1280, 720 }, { 1280, 800 }, { 1200, 800 }, { 1024, 768 } };
		float[] sizes = { 8, 8.8f, 9.5f, 11 }, heights = { -2, -1.5f, -1, 0 };
		for (int i = 0; i < sizes.Length; i++) {
			Play.Reset ();
			Screen.width = screens [i, 0];
			Screen.height = screens [i, 1];
			// Screen size is set after Reset and before the scene starts, so the camera script
			// sees it during setup.
			Program.Start (1);
			Camera cam = Camera.main;
			cameraAdjustmentScript fit = cam.GetComponent<cameraAdjustmentScript> ();
			Assert.Equal (sizes [i], cam.orthographicSize);
			Assert.Equal (heights [i], cam.transform.position.y);
			// The upper collider sits half a unit above the view's top edge. The side bounds are
			// the half-width, size times aspect. For example, 1280 by 720 at size 8 gives about
			// ±14.22.
			Assert.Equal (sizes [i] + 0.5f + heights [i], fit.upperCollider.position.y, 3);
			Assert.Equal (-sizes [i] * cam.aspect, fit.cameraLeft, 3);
			Assert.Equal (sizes [i] * cam.aspect, fit.cameraRight, 3);
		}
	}

	[Fact]
	public void BackgroundLayersScrollFartherSlowerAndWrap ()
	{
		Play.Start ();
		Transform far = Play.Find ("Stars").transform, near = Play.Find ("Planet").transform;
		float farFrom = far.position.x, nearFrom = near.position.x;
		Play.Do ("wait 1");
		// Stars move 0.6 units per second and the planet layer 1.5, so the far layer is slower.
		Assert.Equal (-0.6, far.position.x - farFrom, 2);
		Assert.Equal (-1.5, near.position.x - nearFrom, 2);
		// At -29.99, a 0.1-second step passes -30 and the layer wraps to just below 0. The near
		// layer at -16.2 wraps to between 16 and 16.22.
		far.position = new Vector3 (-29.99f, 0, 10);
		Play.Do ("wait 0.1");
		Assert.InRange (far.position.x, -0.1f, 0);
		near.position = new Vector3 (-16.2f, 3, 4);
		Play.Do ("wait 0.1");
		Assert.InRange (near.position.x, 16f, 16.22f);
	}

	[Fact]
	public void EffectsShowWhereAskedAndHide ()
	{
		Play.Start ();
		GameObject planet = GameObject.FindWithTag ("planetDestoryG");
		dirtAnimScript fx = planet.GetComponent<dirtAnimScript> ();
		Animator anim = planet.GetComponent<Animator> ();
		fx.playDirtAnim (new Vector3 (1, 1, 0));
		// A dirt effect at (1, 1) appears offset to (3, 2.3). Positions are compared as strings so
		// tiny float differences do not fail the check.
		Assert.Equal (new Vector3 (3, 2.3f, 0).ToString (), planet.transform.position.ToString ());
		Assert.True (anim.GetBool ("play") && planet.GetComponent<SpriteRenderer> ().enabled);
		fx.stopDirtAnim ();
		Assert.False (anim.GetBool ("play") || planet.GetComponent<SpriteRenderer> ().enabled);
		foreach (string ball in new[] { "normal", "gugaliBall", "magicalBall", "speedSlow", "sprialBall" }) {
			fx.startAnim (Vector3.zero, ball);
			// Each named ball shows its hit effect except normal, which leaves the effect hidden.
			Assert.Equal (ball != "normal", anim.GetBool (ball) && planet.GetComponent<SpriteRenderer> ().enabled);
			fx.stopBallHitAnim ();
			Assert.False (anim.GetBool (ball) || planet.GetComponent<SpriteRenderer> ().enabled);
		}
		float turned = Play.Find ("Wheel").transform.localEulerAngles.z;
		Play.Do ("wait 0.5");
		// The wheel turns 250 degrees in half a second.
		Assert.Equal (250, Play.Find ("Wheel").transform.localEulerAngles.z - turned, 0);

		GameObject fast = Play.Throw (typeOfBall.fastBall);
		Assert.True (fast.transform.GetChild (0).GetComponent<Animator> ().GetBool ("burn"));
		Play.Until (() => fast.GetComponent<newBallScript> ().didHitBat, "the bat to meet the fast ball", "hit");
		Play.Do ("wait 0.1");
		Vector2 v = fast.GetComponent<Rigidbody2D> ().velocity;
		// After the hit, the fast ball faces opposite its velocity, 180 degrees from the direction
		// of travel, with both angles wrapped into 0 to 360.
		Assert.Equal ((Mathf.Atan2 (v.y, v.x) * Mathf.Rad2Deg + 180) % 360, (fast.transform.localEulerAngles.z + 360) % 360, 0);
		Assert.True (fast.transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void VillainStopsABattedBallDeadAndItComesToRestOnTheGround ()
	{
		Play.Start ();
		// The target maker and platform are moved out of the way so that only the villain meets
		// the batted ball.
		GameObject.FindWithTag ("bubbleMaker").transform.position = new Vector3 (100, -8, 0);
		Play.Find ("Platform").SetActive (false);
		Play.Do ("play", "go", "wait 2.0", "hit");
		Rigidbody2D ball = Play.Ball.GetComponent<Rigidbody2D> ();
		Play.Until (() => ball.transform.position.x >= 10, "the batted ball at the villain");
		Assert.Equal (Vector2.zero.ToString (), ball.velocity.ToString ());
		Play.Until (() => !ball.gameObject.activeSelf, "the ball to come to rest");
		Assert.InRange (ball.transform.position.y, -5.75f, -5.65f);
		Assert.Contains ("ball staying on grnd", Play.Printed);
	}

	[Fact]
	public void GameOverTextWaitsThenScrollsLeftAndStartsOver ()
	{
		Play.Start ();
		Play.Do ("play", "go");
		Play.Until (() => Play.Gm.gameOver.activeSelf, "game over");
		RectTransform panel = Play.Gm.gameOver.GetComponent<lastSceneScript> ().scrollPanel.GetComponent<RectTransform> ();
		float[] xs = Enumerable.Range (0, 480).Select (i => {
			Host.Frame ();
			return panel.anchoredPosition.x;
		}).ToArray ();
		Assert.Equal (0, xs [45]);
		Assert.True (xs [100] < xs [99]);
		// The first return to 0 after frame 50 must come right after a position near -300, so the
		// panel scrolls about 300 units left and then starts over.
		int back = Array.FindIndex (xs, 50, x => x == 0);
		Assert.InRange (xs [back - 1], -310, -299);
		Play.Do ("restart");
		Assert.False (panel.GetComponent<UImovingScript> ().enabled);
	}

	[Fact]
	public void CoinCountIsKeptInPrefs ()
	{
		Play.Start ();
		Assert.Equal (0, storeScript.Instance ().numbOfCoins);
		storeScript.Instance ().numbOfCoins = 7;
		// Setting the coin count writes it to the Coins pref at once.
		Assert.Equal (7, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (7, storeScript.Instance ().numbOfCoins);
	}
}
