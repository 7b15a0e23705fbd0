/*
 * Shows a score sprite at a given position for half a second; UpdateImg sets the sprite and
 * deadline, and Update hides it once the deadline passes.
 */
using UnityEngine;

public class scoreScript : MonoBehaviour {

	public Sprite[] scoreImgs;
	float myTime;
	// Update is called once per frame
	void Update () {
		if (myTime<Time.timeSinceLevelLoad&&GetComponent <SpriteRenderer>().enabled) {
			GetComponent <SpriteRenderer>().enabled = false;
		}
	}

	public void UpdateImg(int score,Vector3 pos){
		transform.position = pos;
		GetComponent <SpriteRenderer>().enabled = true;
		// score must be a valid index into scoreImgs.
		GetComponent <SpriteRenderer>().sprite = scoreImgs[score];
		myTime = Time.timeSinceLevelLoad + 0.5f;
	}
}
