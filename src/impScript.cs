/*
 * Keeps one persistent instance that stores the unlock count, high score, career total and
 * next-unlock threshold in PlayerPrefs, while passingScore lives only in memory. Each getter reads
 * PlayerPrefs on every call and writes a default the first time a key is missing. On start it
 * writes the name and sprite of the next ball to unlock into two text and image pairs, taking both
 * lists from the thrower's newThrowerScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class impScript : MonoBehaviour
{
	public static impScript instance;
	public bool canPlayAudio=false;
	public Text nxtBallTxt;
	public Image nxtBallImg;

	public Text nxtBallTxt2;
	public Image nxtBallImg2;

	/// <summary>
	/// The first instance survives scene loads; a later copy destroys its own GameObject, so only
	/// the first one's Text and Image references are reachable through instance.
	/// </summary>
	void Awake ()
	{
		if (instance) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (this);
		}
	}

	private int _unlockedBalls;

	/// <summary>
	/// The getter ignores the backing field and reads PlayerPrefs each time; the field only mirrors
	/// the last value set.
	/// </summary>
	public int unlockedBalls {
		get {
			if (PlayerPrefs.HasKey ("unlockedBall")) {
				return PlayerPrefs.GetInt ("unlockedBall");
			} else {
				PlayerPrefs.SetInt ("unlockedBall", 0);
				return 0;
			}
		}
		set {
			_unlockedBalls = value;
			PlayerPrefs.SetInt ("unlockedBall", _unlockedBalls);
		}
	}

	public int highScore{
		get { 
			if (PlayerPrefs.HasKey ("highScore")) {
				return PlayerPrefs.GetInt ("highScore");
			} else {
				PlayerPrefs.SetInt ("highScore", 0);
				return 0;
			}
		}
		set {
			PlayerPrefs.SetInt ("highScore", value);
		}
	}
	public int totalScore{
		get { 
			if (PlayerPrefs.HasKey ("totalScore")) {
				return PlayerPrefs.GetInt ("totalScore");
			} else {
				PlayerPrefs.SetInt ("totalScore", 0);
				return 0;
			}
		}
		set { 
			PlayerPrefs.SetInt ("totalScore", value);
		}
	}
	public int passingScore { get; set; }
	public int nextBallUnlockAfter{
		get { 
			if (PlayerPrefs.HasKey ("nextBallUnlockAfter")) {
				return PlayerPrefs.GetInt ("nextBallUnlockAfter");
			} else {
				// A fresh install starts with a threshold of 25 runs.
				PlayerPrefs.SetInt ("nextBallUnlockAfter", 25);
				return 25;
			}
		}
		set {
			PlayerPrefs.SetInt ("nextBallUnlockAfter", value);
		}

	}

	void Start ()
	{

		// Needs an object tagged thrower carrying newThrowerScript in the scene.
		newThrowerScript nS = GameObject.FindWithTag ("thrower").GetComponent <newThrowerScript> ();
		// Once every named ball is unlocked, the hints are hidden rather than indexed past the array.
		if (instance.unlockedBalls > nS.realNameOfBalls.Length - 1) {
			nxtBallTxt.enabled = false;
			nxtBallImg.enabled = false;
			nxtBallTxt2.enabled = false;
			nxtBallImg2.enabled = false;
			return;
		}
		nxtBallTxt.text = "" + nS.realNameOfBalls [instance.unlockedBalls] + " will be unlocked once your career score crosses " + instance.nextBallUnlockAfter + " Runs";
		// The name uses index n and the sprite uses prefab n+1, so with 0 unlocked the hint shows
		// realNameOfBalls[0] beside allPrefabGameObj[1]; allPrefabGameObj therefore needs at least
		// one more entry than realNameOfBalls.
		nxtBallImg.sprite = nS.allPrefabGameObj [instance.unlockedBalls+1].GetComponent <SpriteRenderer> ().sprite;

		nxtBallTxt2.text = "" + nS.realNameOfBalls [instance.unlockedBalls] + " will be unlocked once your career score crosses " + instance.nextBallUnlockAfter + " Runs";
		nxtBallImg2.sprite = nS.allPrefabGameObj [instance.unlockedBalls+1].GetComponent <SpriteRenderer> ().sprite;
	
	}
  
}
