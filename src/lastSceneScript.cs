/*
 * Fills the end-of-round panel each time it is enabled: high score, career total and this round's
 * passingScore from impScript, plus the same next-ball hint impScript shows. The scroll panel's
 * UImovingScript runs only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class lastSceneScript : MonoBehaviour
{


	public Text highScoreTxt;
	public Text totalScoreTxt;
	public Text nxtBallTxt;

	public Image nxtBallImg;
	public Text nxtBallTxt2;

	public Image nxtBallImg2;
	public Text scoreTxt;

	public Image lineImg;
	public GameObject scrollPanel;

	void OnEnable ()
	{

		// Without an impScript nothing is filled and the scroller is left as it was.
		if (impScript.instance == null)
			return;

		scrollPanel.GetComponent<UImovingScript> ().enabled = true;
		newThrowerScript nS = GameObject.FindWithTag ("thrower").GetComponent <newThrowerScript> ();


		highScoreTxt.text = "" + impScript.instance.highScore;
		totalScoreTxt.text = "" + impScript.instance.totalScore;
		scoreTxt.text = "" + impScript.instance.passingScore;
		if (impScript.instance.unlockedBalls > nS.realNameOfBalls.Length - 1) {
			Debug.Log ("unlocked balls "+impScript.instance.unlockedBalls+" lenght "+(nS.allPrefabGameObj.Length-1));
			nxtBallImg.enabled = false;
			nxtBallTxt.enabled = false;

			nxtBallImg2.enabled = false;
			nxtBallTxt2.enabled = false;
			// The divider line is hidden only once every named ball is unlocked.
			lineImg.enabled = false;
			return;
		}
		nxtBallTxt.text = "" + nS.realNameOfBalls [impScript.instance.unlockedBalls] + " will be unlocked once your career score crosses " + impScript.instance.nextBallUnlockAfter + " Runs";
		// Same offset as impScript: name n sits beside prefab n+1.
		nxtBallImg.sprite = nS.allPrefabGameObj [impScript.instance.unlockedBalls + 1].GetComponent <SpriteRenderer> ().sprite;

		nxtBallTxt2.text = "" + nS.realNameOfBalls [impScript.instance.unlockedBalls] + " will be unlocked once your career score crosses " + impScript.instance.nextBallUnlockAfter + " Runs";
		nxtBallImg2.sprite = nS.allPrefabGameObj [impScript.instance.unlockedBalls + 1].GetComponent <SpriteRenderer> ().sprite;

	}

	void OnDisable ()
	{
		scrollPanel.GetComponent<UImovingScript> ().enabled = false;
	}
}
