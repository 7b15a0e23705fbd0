/*
 * Shows and hides one sprite-and-Animator effect object in three modes: a dirt puff near a point,
 * a ball-hit effect keyed by ball name, and a planet effect keyed by planet name. Each start
 * method moves the object, enables its SpriteRenderer and sets one Animator bool. The matching
 * stop method clears those bools and hides the sprite. The planet mode also stores a score, which
 * stopPlanetDestAnim hands to the scoreScript on the scoreG object.
 */
using UnityEngine;

public class dirtAnimScript : MonoBehaviour
{
		private int scoreToPass;

		public void playDirtAnim (Vector3 pos)
		{
				// Offsets from pos but keeps the current z, so draw depth is unchanged; for
				// example, pos (1, 1) places the puff at (3, 2.3).
				transform.position = new Vector3 (pos.x + 2.0f, pos.y + 1.3f, transform.position.z);
				GetComponent<SpriteRenderer> ().enabled = true;
				GetComponent<Animator> ().SetBool ("play", true);
		}

		public void stopDirtAnim ()
		{
				GetComponent<SpriteRenderer> ().enabled = false;
				GetComponent<Animator> ().SetBool ("play", false);
		}

		public void startAnim (Vector3 pos, string ballName)
		{
				// Any other name is ignored, so nothing is moved or shown.
				if (ballName.CompareTo ("gugaliBall") == 0 || ballName.CompareTo ("magicalBall") == 0 || ballName.CompareTo ("speedSlow") == 0 || ballName.CompareTo ("sprialBall") == 0) {
						transform.position = pos;
						GetComponent<SpriteRenderer> ().enabled = true;
						GetComponent<Animator> ().SetBool (ballName, true);
				}
		}

		public void stopBallHitAnim ()
		{
				if (GetComponent<Animator> ()) {
						GetComponent<Animator> ().SetBool ("gugaliBall", false);
						GetComponent<Animator> ().SetBool ("magicalBall", false);
						GetComponent<Animator> ().SetBool ("speedSlow", false);
						GetComponent<Animator> ().SetBool ("sprialBall", false);
						GetComponent<SpriteRenderer> ().enabled = false;
				}
		}

		public void startPlanetAnim (Vector3 pos, string planetName, int score)
		{
				transform.position = pos;
				// Kept until stopPlanetDestAnim, which reports it.
				scoreToPass = score;
				GetComponent<SpriteRenderer> ().enabled = true;
				GetComponent<Animator> ().SetBool (planetName, true);
		}

		public void stopPlanetDestAnim ()
		{
				if (GetComponent<Animator> ()) {
						// Reports the stored score minus one at the effect's current position, for
						// example 5 becomes 4, before the bools are cleared.
						GameObject.FindWithTag ("scoreG").GetComponent<scoreScript> ().UpdateImg (scoreToPass - 1, transform.position);
						GetComponent<Animator> ().SetBool ("crystal", false);
						GetComponent<Animator> ().SetBool ("earth", false);
						GetComponent<Animator> ().SetBool ("fruit", false);
						GetComponent<Animator> ().SetBool ("rock", false);
						GetComponent<Animator> ().SetBool ("rubber", false);
						GetComponent<Animator> ().SetBool ("volcano", false);
						GetComponent<SpriteRenderer> ().enabled = false;
				}
		}
}
