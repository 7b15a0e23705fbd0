/*
 * Runs the game's session flow: the start and how-to-play menus, the slide-in of player and
 * ground, scoring, the game-over screen, pause with a three-second resume countdown, screenshot
 * sharing, sound toggles, AdMob ads, and Google Play Games or Game Center leaderboards and
 * achievements. Values that last across runs live on impScript.instance. Throwing and bubble
 * spawning are switched on and off through newThrowerScript and bubbleMakerScript. Assigning score
 * or showGameOver runs side effects in their setters, so those assignments are actions. Update
 * drives the per-frame work: loading ads, the slide-in and the resume countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;

/// <summary>
/// Inspector entry for one Android achievement. ID is reported once score is reached; isCarear
/// compares against impScript.instance.totalScore instead of this run's score.
/// </summary>
[System.Serializable]
public class androidAchivment
{
		public int score;
		public bool isCarear;
		public string ID;
}

/// <summary>
/// Same shape as the Android entry, read only on iPhone.
/// </summary>
[System.Serializable]
public class iosAchivment
{
		public int score;
		public bool isCarear;
		public string ID;
}

public class gameManager : MonoBehaviour
{
		public  Text scoreText;
		/// <summary>
		/// Backing field; write through score so that its setter runs.
		/// </summary>
		private int _score;
		/// <summary>
		/// Set by howToPlayBtnClicked; while true, Update moves player, ground and rocks back into
		/// place.
		/// </summary>
		private bool bringGrndAndPlayer;
		/// <summary>
		/// True while the resume countdown in Update is running.
		/// </summary>
		private bool  applicationCameBack;

		/// <summary>
		/// Real-time moment (realtimeSinceStartup) at which the countdown next ticks.
		/// </summary>
		private float myTime;

		public GameObject startingUI;
		public GameObject howToPlayUI;
		public Transform player;
		public Transform grnd;
		public Transform rocks;
		public Text timerTxt;
		/// <summary>
		/// Index 0 is shown while the game runs and index 1 while it is paused.
		/// </summary>
		public GameObject[] pausePlayBtns;
		/// <summary>
		/// Indexes 0 and 1 are the sound pair on the start menu; 2 and 3 are the pair elsewhere.
		/// The first button of each pair is shown when audio is on.
		/// </summary>
		public GameObject[] soundBtns;
		public GameObject gameOver;
		public GameObject duringGamePlay;
		/// <summary>
		/// Ball number unlockedBalls + 1 unlocks once totalScore reaches
		/// afterRunsUnlockArray[unlockedBalls].
		/// </summary>
		public int[] afterRunsUnlockArray;
		/// <summary>
		/// The score setter plays the last clip as the milestone sound; playAudio plays the others
		/// by index.
		/// </summary>
		public AudioClip[] allClips;
		public GameObject scoreForScreenShot;
		public GameObject imgForScreenShot;
		public GameObject playerGM;
		public GameObject[] hideDuringScreenShot;
		/// <summary>
		/// Index 0 takes the total score and index 1 the high score, as in chkLeaderBoard;
		/// androidLeaderID uses the same order.
		/// </summary>
		public string[] iosLeaderBoardID;
		public string[] androidLeaderID;
		public iosAchivment[] iosAchivID;
		public androidAchivment[] androidAchivID;

		/// <summary>
		/// Saved in Start before the 20-unit offset; these are the targets of the slide-in.
		/// </summary>
		private Vector3 playerOgPost;
		private Vector3 grndOgPost;
		private bool isPusedApp;
		/// <summary>
		/// Set by takeScreenShot; OnPostRender captures one frame and clears it.
		/// </summary>
		private bool takeScreenSHot;
		private bool _showGameOver;
		/// <summary>
		/// When true, the next Update requests an interstitial and clears it again. The ad
		/// callbacks set it back after a dismissal or failure.
		/// </summary>
		private bool loadAd = true;
		/// <summary>
		/// Gates showADSMan, so it only shows an interstitial that has been received.
		/// </summary>
		private bool adRecived = true;

		/// <summary>
		/// Found in Awake by the thrower tag, so it is ready before Start or any button handler
		/// uses it.
		/// </summary>
		newThrowerScript tS {
				get;
				set;
		}
		/// <summary>
		/// Slide-in speed in units per second; the 20-unit offset takes 0.4 s to cover.
		/// </summary>
		float speed = 50f;

		void Awake ()
		{
				tS = GameObject.FindWithTag ("thrower").GetComponent<newThrowerScript> ();
		}

		/// <summary>
		/// Swaps the gameOver and duringGamePlay panels. Setting true first runs gameOverHoaBaby,
		/// so setting true twice repeats the end-of-run reporting.
		/// </summary>
		public bool showGameOver {
				get{ return _showGameOver; }
				set { 
            _showGameOver =value;
            if(_showGameOver){
                gameOverHoaBaby ();
                gameOver.SetActive(true);
                duringGamePlay.SetActive(false);
            }else{
                duringGamePlay.SetActive(true);
                gameOver.SetActive(false);
            }
				}
		}

		/// <summary>
		/// Score at which the milestone sound next plays. It rises by 50 each time it plays, and
		/// RestartLvl resets it.
		/// </summary>
		int chkScore = 50;

		public int score {
				get { return _score;}
				set {
						_score = value;
						// For example, when score goes from 49 to 50 the sound plays and chkScore
						// moves to 100. Zero never plays. If audio is off, chkScore does not
						// advance, so the sound plays on the next assignment after audio returns.
						if (_score >= chkScore && _score > 0 && impScript.instance.canPlayAudio) {
								audio.PlayOneShot (allClips [allClips.Length - 1]);
								chkScore += 50;
						}
						// Tests totalScore, not this run's score, so any assignment, even score =
						// 0, can unlock a ball. At most one ball unlocks per assignment. For
						// example, with unlockedBalls 2, afterRunsUnlockArray[2] = 300 and
						// totalScore 300, unlockedBalls becomes 3.
						if (impScript.instance.unlockedBalls < afterRunsUnlockArray.Length && impScript.instance.totalScore > afterRunsUnlockArray [impScript.instance.unlockedBalls] - 1) {
								if (impScript.instance.unlockedBalls < afterRunsUnlockArray.Length) {
										impScript.instance.unlockedBalls++;
										// After the increment, index unlockedBalls - 1 is the ball
										// that was just unlocked.
										string ballName = GameObject.FindWithTag ("thrower").GetComponent<newThrowerScript> ().realNameOfBalls [impScript.instance.unlockedBalls - 1];
                    Debug.Log("which ball Unlocked "+ballName);
						FlurryAnalytics.Instance().LogEvent("Ball Unlocked "+ballName);
								} else {
                    Debug.Log("reached the end "+impScript.instance.unlockedBalls);
								}
						}

				}
		}

		// Use this for initialization
		void Start ()
		{
				
				// Audio is turned on at every scene start, whatever the last toggle was.
				impScript.instance.canPlayAudio = true;
				// Signs in on each platform if needed; the result is only logged, and later
				// reports check sign-in again.
				if (Application.platform == RuntimePlatform.Android) {
						if (!PlayGamesPlatform.Instance.localUser.authenticated) {
								PlayGamesPlatform.Instance.Authenticate ((bool sucess) => {
										if (sucess) {
												Debug.Log ("authecated ");
										} else {
												Debug.Log ("log in failed ");
										}
								});
						}
				} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
						if (!Social.localUser.authenticated) {
								Social.localUser.Authenticate ((bool sucess) => {
										if (sucess) {
												GameCenterPlatform.ShowDefaultAchievementCompletionBanner (true);
												Debug.Log ("authecated ");
										} else {
												Debug.Log ("log in failed ");
										}
								});
						}
				}
				// Runs the setter, so the unlock check also runs here.
				score = 0;
				applicationCameBack = false;
				Application.targetFrameRate = 60;
				// Must be saved before the offset lines below; Update's slide-in returns player
				// and ground to these positions.
				playerOgPost = player.position;
				grndOgPost = grnd.position;
				player.position = new Vector3 (player.position.x, player.position.y + 20, player.position.z);
				grnd.position = new Vector3 (grnd.position.x, grnd.position.y - 20, grnd.position.z);
				howToPlayUI.SetActive (false);
				// Hides the gameplay UI by setting alpha to 0 and keeping its colour;
				// howToPlayBtnClicked sets alpha back to 1. An Image takes precedence over a Text
				// on the same object.
				GameObject[] allUI = GameObject.FindGameObjectsWithTag ("GamePlayUIT");
				for (int i=0; i<allUI.Length; i++) {
						if (allUI [i].GetComponent<Image> ()) {
								Color tempColor = allUI [i].GetComponent<Image> ().color;
								allUI [i].GetComponent<Image> ().color = new Color (tempColor.r, tempColor.g, tempColor.b, 0.0f);
						} else if (allUI [i].GetComponent<Text> ()) {
								Color tempColor = allUI [i].GetComponent<Text> ().color;
								allUI [i].GetComponent<Text> ().color = new Color (tempColor.r, tempColor.g, tempColor.b, 0.0f);
						}
				}

				scoreForScreenShot.SetActive (false);
				imgForScreenShot.SetActive (false);
		// Connects the AdMob events to the handlers that drive loadAd and adRecived.
		AdmobAdAgent.OnLeaveApplicationInterstitial += HandleOnLeaveApplicationInterstitial;
		AdmobAdAgent.OnReceiveAdInterstitial += HandleOnReceiveAdInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += HandleOnDismissScreenInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += HandleOnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnReceiveAd += HandleOnReceiveAd;
	}

	/// <summary>
	/// Hides a banner whenever one arrives while the start menu is not shown.
	/// </summary>
	void HandleOnReceiveAd ()
	{
		if(!startingUI.activeInHierarchy){
			Debug.Log("hiding the banner ad");
			AdmobAd.Instance().HideBannerAd();
		}

	}

	/// <summary>
	/// A failed load is retried on the next Update, and showing is blocked until an ad arrives.
	/// </summary>
	void HandleOnFailedToReceiveAdInterstitial (string err)
	{
		loadAd = true;
		adRecived = false;
		Debug.Log("faild to load ad");
	}

	/// <summary>
	/// Requests the next interstitial; adRecived is left as it is.
	/// </summary>
	void HandleOnDismissScreenInterstitial ()
	{
		loadAd = true;
    		Debug.Log("dismmised ad");
	}

	void HandleOnReceiveAdInterstitial ()
	{
		loadAd = false;
		adRecived = true;
	}

	/// <summary>
	/// Leaving the app through the ad is treated like a failed load.
	/// </summary>
	void HandleOnLeaveApplicationInterstitial ()
	{
		loadAd = true;
		adRecived = false;
        Debug.Log("HandleOnLeaveApplicationInterstitial");
	}
		/// <summary>
		/// Counts showADSMan calls.
		/// </summary>
		int pntr;
		// Update is called once per frame
		void Update ()
		{
		if(loadAd){
				AdmobAd.Instance().LoadInterstitialAd (true);
			loadAd = false;
		}
				// Escape is also the Android back button.
				if (Input.GetKey (KeyCode.Escape)) {
						Application.Quit ();
				}
				scoreText.text = string.Empty + score;
				if (bringGrndAndPlayer) {
						// Snaps into place once both are within 0.2 units. Then it re-enables the
						// player Animator, resets rocks, restarts throwing one level-second later
						// and starts the bubbles.
						if (Vector3.Distance (player.position, playerOgPost) < 0.2f && Vector3.Distance (grnd.position, grndOgPost) < 0.2f) {
								GameObject.FindWithTag ("Player").GetComponent<Animator> ().enabled = true;
								player.position = playerOgPost;
								grnd.position = grndOgPost;
								rocks.position = Vector3.zero; 
								bringGrndAndPlayer = false;
								tS.myTime = Time.timeSinceLevelLoad + 1.0f;
								tS.stopThrowing = false;
								GameObject.FindWithTag ("bubbleMaker").GetComponent<bubbleMakerScript> ().startMaking = true;
						} else {
								player.position = Vector3.MoveTowards (player.position, playerOgPost, speed * Time.deltaTime);
								grnd.position = Vector3.MoveTowards (grnd.position, grndOgPost, speed * Time.deltaTime);
								// Rocks move at 12.5 units per second, a quarter of speed.
								rocks.position = Vector3.MoveTowards (rocks.position, Vector3.zero, 12.5f * Time.deltaTime);
						}
				}
				if (applicationCameBack) {
						// Uses real time because timeScale is 0 during the countdown. The text
						// goes "3", then "2" one second later, then "1"; on the next tick it
						// reaches 0 and play resumes, three seconds in all.
						if (myTime < Time.realtimeSinceStartup) {
								// Relies on timerTxt holding the number written by this countdown.
								int tempInt = int.Parse (timerTxt.text) - 1;
								if (tempInt == 0) {
										timerTxt.gameObject.SetActive (false);
										applicationCameBack = false;
										Time.timeScale = 1.0f;
										pausePlayBtns [0].SetActive (true);
										pausePlayBtns [1].SetActive (false);
								} else {
										timerTxt.text = string.Empty + tempInt;
										myTime = Time.realtimeSinceStartup + 1.0f;
								}
						}
				}
		}

		void LateUpdate ()
		{
				if (showGameOver) {
				}
		}

		/// <summary>
		/// Posts highScore to index 1 and totalScore to index 0, only if signed in; otherwise
		/// nothing is sent.
		/// </summary>
		void chkLeaderBoard ()
		{
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
						if (Social.localUser.authenticated) {
								Social.ReportScore (impScript.instance.highScore, iosLeaderBoardID [1], (bool sucess) => {
										if (sucess) {
												Debug.Log ("highScorePosted");
										} else {
												Debug.Log ("failed to post hight score");
										}
								});

								Social.ReportScore (impScript.instance.totalScore, iosLeaderBoardID [0], (bool sucess) => {
										if (sucess) {
												Debug.Log ("total score posted");
										} else {
												Debug.Log ("failed to post total score");
										}
								});
						}
				} else if (Application.platform == RuntimePlatform.Android) {
						if (PlayGamesPlatform.Instance.localUser.authenticated) {
								PlayGamesPlatform.Instance.ReportScore (impScript.instance.highScore, androidLeaderID [1], (bool sucess) => {
										if (sucess) {
												Debug.Log ("highScorePosted");
										} else {
												Debug.Log ("failed to post hight score");
										}
								});
			
								PlayGamesPlatform.Instance.ReportScore (impScript.instance.totalScore, androidLeaderID [0], (bool sucess) => {
										if (sucess) {
												Debug.Log ("total score posted");
										} else {
												Debug.Log ("failed to post total score");
										}
								});
						}
				}
		}

		/// <summary>
		/// whichOne must be a valid index into allClips.
		/// </summary>
		public void playAudio (int whichOne)
		{
				if (impScript.instance.canPlayAudio) {
						audio.PlayOneShot (allClips [whichOne]);
				}
		}

    /// <summary>
    /// Shows an interstitial on every fourth call if one has been received. The counter resets even
    /// when nothing is shown.
    /// </summary>
    public  void showADSMan(){
        pntr++;
        if (pntr == 4) {
				if(adRecived){
            		AdmobAd.Instance().ShowInterstitialAd();
				}
            pntr = 0;
        }
    }

		/// <summary>
		/// End-of-run sequence. highScore is raised before chkLeaderBoard, so the posted high score
		/// includes this run.
		/// </summary>
		private void gameOverHoaBaby ()
		{
				chkAchivment ();
	   		Dictionary<string,string> map =  new Dictionary<string, string>();
	   		map.Add("Score","UserScore_"+score);
	   		FlurryAnalytics.Instance().LogEvent("HighScore",map, false);
				GameObject[] allBall = GameObject.FindGameObjectsWithTag ("ball");
                // Both branches make the in-game sound pair match the current audio state.
                if (impScript.instance.canPlayAudio)
                {
                    soundBtns[2].SetActive(impScript.instance.canPlayAudio);
                    soundBtns[3].SetActive(!impScript.instance.canPlayAudio);
                }
                else
                {
                    Debug.Log("wht");
                    soundBtns[2].SetActive(impScript.instance.canPlayAudio);
                    soundBtns[3].SetActive(!impScript.instance.canPlayAudio);
                }
				if (impScript.instance.highScore < score) {
						impScript.instance.highScore = score;
				}
				chkLeaderBoard ();
				// Balls with a newBallScript get DisableBall(false); other tagged balls are left
				// alone.
				for (int a = 0; a<allBall.Length; a++) {
						if (allBall [a].GetComponent<newBallScript> ()) {
								allBall [a].GetComponent<newBallScript> ().DisableBall (false);
						} else {
						}
				}
				// Stores the threshold of the next locked ball; it is left unchanged once all
				// balls are unlocked.
				if (impScript.instance.unlockedBalls < afterRunsUnlockArray.Length) {
						impScript.instance.nextBallUnlockAfter = afterRunsUnlockArray [impScript.instance.unlockedBalls];
				}

				impScript.instance.passingScore = score;

				// Stops new bubbles and destroys the ones that remain.
				GameObject.FindWithTag ("bubbleMaker").GetComponent<bubbleMakerScript> ().startMaking = false;
				GameObject[] allBubbles = GameObject.FindGameObjectsWithTag ("bubble");
				for (int i=0; i<allBubbles.Length; i++) {
						Destroy (allBubbles [i]);
				}
				tS.stopThrowing = true;
				// A score under 100 plays the bold animation; 100 or more plays the happy one.
				if (score < 100) {
						GameObject.FindWithTag ("Player").GetComponent<batScript> ().boldAnim ();
				} else {
						GameObject.FindWithTag ("Player").GetComponent<batScript> ().happyAnim ();
				}
		}

		/// <summary>
		/// Each entry whose threshold is met is reported at every game over, including ones
		/// reported before. For example, a non-career entry with score 100 is reported after a run
		/// of 120.
		/// </summary>
		private void chkAchivment ()
		{
				if (Application.platform == RuntimePlatform.Android) {
						for (int i=0; i<androidAchivID.Length; i++) {
								if (androidAchivID [i].isCarear) {
										if (impScript.instance.totalScore >= androidAchivID [i].score) {
												AchivmentUnlocked (androidAchivID [i].ID);
										}
								} else {
										if (score >= androidAchivID [i].score) {
												AchivmentUnlocked (androidAchivID [i].ID);
										}
								}
						}
				} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
						for (int i=0; i<iosAchivID.Length; i++) {
								if (iosAchivID [i].isCarear) {
										if (impScript.instance.totalScore >= iosAchivID [i].score) {
												AchivmentUnlocked (iosAchivID [i].ID);
										}
								} else {
										if (score >= iosAchivID [i].score) {
												AchivmentUnlocked (iosAchivID [i].ID);
										}
								}
						}
				}
		}

		/// <summary>
		/// Reports 100 percent, which is a completed achievement, only when signed in. Every
		/// platform other than iPhone takes the Play Games branch.
		/// </summary>
		private void AchivmentUnlocked (string achivNumb)
		{
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
						if (Social.localUser.authenticated) {
								Social.ReportProgress (achivNumb, 100.0f, (bool sucess) => {
										if (sucess) {
												Debug.Log ("Posted Achivment for " + achivNumb);
										} else {
												Debug.Log ("Failed to Post for " + achivNumb);
										}
								});
						}
				} else {
						if (PlayGamesPlatform.Instance.localUser.authenticated) {
								PlayGamesPlatform.Instance.ReportProgress (achivNumb, 100.0f, (bool sucess) => {
										if (sucess) {
												Debug.Log ("Posted Achivment for " + achivNumb);
										} else {
												Debug.Log ("Failed to Post for " + achivNumb);
										}
								});
						}
				}
		}

		/// <summary>
		/// On pause during a run (no game over, start menu hidden, not already frozen), time stops
		/// and the paused button shows. On resume, balls that have not hit the bat get
		/// DisableBall(true) and the three-second countdown starts, even after a manual pause.
		/// </summary>
		void OnApplicationPause (bool paused)
		{
				if (paused) {
						if (!showGameOver) {
								if (!startingUI.activeInHierarchy) {
										// Skips a run that is already frozen, so the pause state
										// is not applied twice.
										if (Time.timeScale > 0.1f) {
												applicationCameBack = false;
												pausePlayBtns [0].SetActive (!paused);
												pausePlayBtns [1].SetActive (paused);
												Time.timeScale = 0.0f;
										}
								}
						}
				} else {
						if (!showGameOver) {
								if (!startingUI.activeInHierarchy) {
										GameObject[] balls = GameObject.FindGameObjectsWithTag ("ball");
										for (int i=0; i<balls.Length; i++) {
												if (balls [i].GetComponent<newBallScript> ()) {
														if (!balls [i].GetComponent<newBallScript> ().didHitBat) {
																balls [i].GetComponent<newBallScript> ().DisableBall (true);
														}
												}
										}
										timerTxt.gameObject.SetActive (true);
										applicationCameBack = true;
										myTime = Time.realtimeSinceStartup + 1.0f;
										timerTxt.text = "3";
								}
						}
				}
		}

		/// <summary>
		/// Unity calls this only on a camera's object. It reads the whole screen after a frame
		/// drawn in the screenshot layout, then restores the normal layout and shares the image
		/// with the score.
		/// </summary>
		void OnPostRender ()
		{
				if (takeScreenSHot) {
						Texture2D tempTexture = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
						tempTexture.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
						tempTexture.Apply ();
						takeScreenSHot = false;
						for (int i=0; i<hideDuringScreenShot.Length; i++) {
								hideDuringScreenShot [i].SetActive (true);
						}
						scoreForScreenShot.SetActive (false);
						imgForScreenShot.SetActive (false);
						for (int i=0; i<playerGM.transform.childCount; i++) {
								playerGM.transform.GetChild (i).gameObject.SetActive (true);
						}
						SPShareUtility.ShareMedia ("Space Cricket", "#space #cricket #score " + score, tempTexture);
						Destroy (tempTexture);
				}
		}

		/// <summary>
		/// First half of the screenshot: shows the score and image, hides the player's children and
		/// the listed objects, then flags OnPostRender to capture the next rendered frame.
		/// </summary>
		public void takeScreenShot ()
		{
				scoreForScreenShot.SetActive (true);
				imgForScreenShot.SetActive (true);
				for (int i=0; i<playerGM.transform.childCount; i++) {
						playerGM.transform.GetChild (i).gameObject.SetActive (false);
				}
				scoreForScreenShot.GetComponent<TextMesh> ().text = string.Empty + score;
				for (int i=0; i<hideDuringScreenShot.Length; i++) {
						hideDuringScreenShot [i].SetActive (false);
				}
				takeScreenSHot = true;
		}

		/// <summary>
		/// True pauses a running game. False, or true while already frozen, starts the resume
		/// countdown; for example, true with timeScale 0 starts the countdown.
		/// </summary>
		public void PauseBtnClicked (bool value)
		{
				if (value && Time.timeScale > 0.1f) {
						pausePlayBtns [0].SetActive (!value);
						pausePlayBtns [1].SetActive (value);
						applicationCameBack = false;
						Time.timeScale = 0.0f;
				} else {
						GameObject[] balls = GameObject.FindGameObjectsWithTag ("ball");
						for (int i=0; i<balls.Length; i++) {
								if (balls [i].GetComponent<newBallScript> ()) {
										if (!balls [i].GetComponent<newBallScript> ().didHitBat) {
												balls [i].GetComponent<newBallScript> ().DisableBall (true);
										}
								}
						}
						timerTxt.gameObject.SetActive (true);
						applicationCameBack = true;
						myTime = Time.realtimeSinceStartup + 1.0f;
						timerTxt.text = "3";
				}
		}

		public void playBtnClicked ()
		{
				startingUI.SetActive (false);
				howToPlayUI.SetActive (true);
		}

		/// <summary>
		/// Shows the gameplay UI again, hides the banner, clears game over and unfreezes time. It
		/// then starts the slide-in; throwing begins only when Update finishes it.
		/// </summary>
		public void howToPlayBtnClicked ()
		{
				
        
				howToPlayUI.SetActive (false);
		AdmobAd.Instance().HideBannerAd();
				GameObject[] allUI = GameObject.FindGameObjectsWithTag ("GamePlayUIT");
				for (int i=0; i<allUI.Length; i++) {
						if (allUI [i].GetComponent<Image> ()) {
								Color tempColor = allUI [i].GetComponent<Image> ().color;
								allUI [i].GetComponent<Image> ().color = new Color (tempColor.r, tempColor.g, tempColor.b, 1.0f);
						} else if (allUI [i].GetComponent<Text> ()) {
								Color tempColor = allUI [i].GetComponent<Text> ().color;
								allUI [i].GetComponent<Text> ().color = new Color (tempColor.r, tempColor.g, tempColor.b, 1.0f);
						}
				}
                
                
        
				scoreForScreenShot.SetActive (false);
				imgForScreenShot.SetActive (false);
				showGameOver = false;
				Time.timeScale = 1.0f;
				timerTxt.gameObject.SetActive (false);
				bringGrndAndPlayer = true;
		}

		/// <summary>
		/// Restarts without the slide-in; throwing begins one level-second later. unlockedBalls is
		/// replaced by the value saved under unlockedBall.
		/// </summary>
		public void RestartLvl ()
		{
				showGameOver = false;
		// Reset before score = 0, so the milestone sounds start again at 50.
		chkScore = 50;
				duringGamePlay.SetActive (true);
				tS.myTime = Time.timeSinceLevelLoad + 1.0f;
				tS.stopThrowing = false;
				GameObject.FindWithTag ("stump").GetComponent<Animator> ().SetBool ("animation", false);
				GameObject.FindWithTag ("Player").GetComponent <batScript> ().stopAllAnim ();
				GameObject.FindWithTag ("bubbleMaker").GetComponent<bubbleMakerScript> ().startMaking = true;
				score = 0;
				applicationCameBack = false;
				impScript.instance.unlockedBalls = PlayerPrefs.GetInt ("unlockedBall");
        
	}

		/// <summary>
		/// Opens the achievements screen, signing in first if needed; after a failed sign-in
		/// nothing is shown.
		/// </summary>
		public void achiveMentBtn ()
		{
				if (Application.platform == RuntimePlatform.Android) {
						if (PlayGamesPlatform.Instance.localUser.authenticated) {
								PlayGamesPlatform.Instance.ShowAchievementsUI ();
						} else {
								PlayGamesPlatform.Instance.Authenticate ((bool sucess) => {
										if (sucess) {
												PlayGamesPlatform.Instance.ShowAchievementsUI ();
										}
								});
						}
				} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
						if (Social.localUser.authenticated) {
								Social.ShowAchievementsUI ();
						} else {
								Social.localUser.Authenticate ((bool sucess) => {
										if (sucess) {
												Social.ShowAchievementsUI ();
										}
								});
						}
				}
		}

		/// <summary>
		/// Same flow as achiveMentBtn, for the leaderboard screen.
		/// </summary>
		public void leaderBoardBtn ()
		{
				if (Application.platform == RuntimePlatform.Android) {
						if (PlayGamesPlatform.Instance.localUser.authenticated) {
								PlayGamesPlatform.Instance.ShowLeaderboardUI ();
						} else {
								PlayGamesPlatform.Instance.Authenticate ((bool sucess) => {
										if (sucess) {
												PlayGamesPlatform.Instance.ShowLeaderboardUI ();
										}
								});
						}
				} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
						if (Social.localUser.authenticated) {
								Social.ShowLeaderboardUI ();
						} else {
								Social.localUser.Authenticate ((bool sucess) => {
										if (sucess) {
												Social.ShowLeaderboardUI ();
										}
								});
						}
				}
		}

		/// <summary>
		/// Picks the button pair by whether the start menu is showing. Pause keeps the
		/// AudioSource's position, so Play resumes from there.
		/// </summary>
		public void soundBtnClicked (bool _canAudioPlay)
		{
				if (startingUI.activeInHierarchy) {
						soundBtns [0].SetActive (_canAudioPlay);
						soundBtns [1].SetActive (!_canAudioPlay);
				} else {
						soundBtns [2].SetActive (_canAudioPlay);
						soundBtns [3].SetActive (!_canAudioPlay);
				}
				impScript.instance.canPlayAudio = _canAudioPlay;
				if (!_canAudioPlay) {
						audio.Pause ();
				} else {
						audio.Play ();
				}
		}
}
