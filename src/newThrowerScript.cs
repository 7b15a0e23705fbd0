/*
 * Builds an inactive pool of copies of every ball prefab, then throws one ball at a time. Update
 * fires when myTime passes and stopThrowing is false, activates the chosen slot, then parks myTime
 * at float.MaxValue until a retiring ball writes it again. myRandNumb holds the next slot,
 * normally a prefab's first copy, and its setter refreshes the preview image.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class newThrowerScript : MonoBehaviour
{

	#region Variables/Properties

	public GameObject theNewBall;

	public GameObject[] allPrefabGameObj;

	public string[] realNameOfBalls;

	public Image nxtBallImg;

	public bool throwTheBall { get; set; }

	/// <summary>
	/// Used as a count and as the slot stride, so it must be whole: with 2.5 the loop makes three
	/// copies while the stride cast to int is 2.
	/// </summary>
	public float numbOfPreCreatedBalls = 10;

	int myPnter;

	private List<GameObject> allBallsArray{get;set;}

	public float afterWhichMakeBall { get; set;	}

	public Vector2 ballSpeedRange { get; set; }

	/// <summary>
	/// Level time of the next throw, written by retiring balls.
	/// </summary>
	public float myTime { private get; set; }

	private gameManager myGmRef { get; set; }

	private int _myRandNumb;

	/// <summary>
	/// Setting this before Start has built the pool fails, because allBallsArray is still null.
	/// </summary>
	public int myRandNumb {
		private get{ return _myRandNumb; }
		set {
			_myRandNumb = value;
			changeImg(allBallsArray[_myRandNumb].GetComponent <SpriteRenderer>().sprite, allBallsArray[myRandNumb].GetComponent <SpriteRenderer>().color);
		}
	
	}




	public bool stopThrowing { private get; set; }

	#endregion

	#region Methods

	void Start ()
	{
		allBallsArray = new List <GameObject> ();
		// Nothing is thrown until stopThrowing is set to false.
		stopThrowing = true;
		myGmRef = Camera.main.GetComponent <gameManager> ();
		afterWhichMakeBall = 2.5f;
		// Range read by newBallScript when building each launch force.
		ballSpeedRange = new Vector2 (1200, 1300);

		// Prefab i fills slots i*n to i*n+n-1, where n is numbOfPreCreatedBalls, so index k*n is
		// prefab k's first copy.
		for (int i = 0; i<allPrefabGameObj.Length; i++) {
			for (int j = 0; j<numbOfPreCreatedBalls; j++) {
				GameObject newBallLocal = Instantiate (allPrefabGameObj [i], transform.position, Quaternion.identity) as GameObject;
				newBallLocal.name = allPrefabGameObj [i].name + " " + j;
			
				newBallScript ballScript;
				// The ball script may sit on the prefab root or on its first child.
				if (newBallLocal.GetComponent <newBallScript> ()) {
					ballScript = newBallLocal.GetComponent <newBallScript> ();
				} else {
					ballScript = newBallLocal.transform.GetChild (0).GetComponent <newBallScript> ();
				}
			
				// Lowered balls drop 2 units, and the four named prefabs drop 0.8 more.
				if (ballScript.isDownLocation) {
					newBallLocal.transform.position = new Vector3 (newBallLocal.transform.position.x, newBallLocal.transform.position.y - 2f, newBallLocal.transform.position.z);

						if ((allPrefabGameObj [i].name) == "sineWaveBall" || (allPrefabGameObj [i].name) == "magicalBall" || (allPrefabGameObj [i].name) == "bulletBall" || (allPrefabGameObj [i].name) == "sprialBall Real") {
							newBallLocal.transform.position = new Vector3 (newBallLocal.transform.position.x, newBallLocal.transform.position.y - 0.8f, newBallLocal.transform.position.z);
						}

				}
				// Component.name renames the script's GameObject, so a root script replaces the
				// numbered name set above with the prefab name.
				ballScript.name = allPrefabGameObj [i].name;
			
				if (ballScript != null) {
					ballScript.ogPosition = newBallLocal.transform.position;
				}
			
				newBallLocal.transform.parent = transform;
				allBallsArray.Add (newBallLocal);
				// Records the slot index, which DisableBall can hand back as the next pick.
				ballScript.ballNumb = allBallsArray.Count - 1;
			
				newBallLocal.SetActive (false);
			
			}
		}
		// Integer Random.Range excludes the top, so the first throw never picks the newest ball.
		// Range(0,0) returns 0.
		myRandNumb = Random.Range (0, impScript.instance.unlockedBalls)*(int)numbOfPreCreatedBalls;
		// The first throw comes after half the interval, 1.25 s.
		myTime = Time.timeSinceLevelLoad + afterWhichMakeBall * 0.5f;

		changeImg(allBallsArray[myRandNumb].GetComponent <SpriteRenderer>().sprite, allBallsArray[myRandNumb].GetComponent <SpriteRenderer>().color);
	}


	void Update ()
	{
		if (myTime < Time.timeSinceLevelLoad  && !stopThrowing) {
			creatingNewBall ();
			// Blocks further throws until a ball writes a new time.
			myTime = float.MaxValue;

		}
	}

	void changeImg (Sprite img,Color maColor)
	{
		nxtBallImg.sprite = img;
		// The tint follows the ball; alpha stays with the gameplay UI's fade.
		nxtBallImg.color = new Color (maColor.r, maColor.g, maColor.b, nxtBallImg.color.a);
	
	}

	public void creatingNewBall ()
	{

		GameObject tempBall = allBallsArray [myRandNumb];
		// If that prefab's first copy is still in play, the next copy is used; with one copy per
		// prefab this is the next prefab's ball.
		if (tempBall.activeInHierarchy) {
		
			tempBall = allBallsArray [myRandNumb + 1];
		}
		tempBall.SetActive (true);
		// Upper bound inclusive of unlockedBalls: with 2 unlocked, slots 0, 10 or 20;
		// unlockedBalls must stay below allPrefabGameObj.Length.
		myRandNumb = Random.Range (0,impScript.instance.unlockedBalls+1)*(int)numbOfPreCreatedBalls;
		changeImg(allBallsArray[myRandNumb].GetComponent <SpriteRenderer>().sprite, allBallsArray[myRandNumb].GetComponent <SpriteRenderer>().color);
	}

	#endregion
	#region Collisions/Trigger methods

	#endregion

}
