/*
 * When the ball enters the trigger, this stops the ball's rotation, plays a sound if audio is
 * allowed, starts the stump animation and flags game over on the main camera's gameManager.
 */
using UnityEngine;

public class Stump : MonoBehaviour
{
	public AudioClip stumped;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag ("ball")) {
			if(other.GetComponent<ballHelper>())
			{
				other.GetComponent<ballHelper>().canRotate=false;
			}
			if (impScript.instance.canPlayAudio) {
				GetComponent<AudioSource> ().PlayOneShot (stumped);
			}
			GetComponent<Animator> ().SetBool ("animation", true);	
			Camera.main.GetComponent<gameManager> ().showGameOver = true;
		}
	}
	void letsSHowGameOver()
	{
		Camera.main.GetComponent<gameManager> ().showADSMan ();
	}
}
