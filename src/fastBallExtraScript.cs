/*
 * Sets the Animator bool named by animName on the first child when enabled. While canSee is true,
 * it turns the object each frame to face opposite its Rigidbody2D velocity.
 */
using UnityEngine;

public class fastBallExtraScript : MonoBehaviour {
	public bool canSee;
	public string animName;
		void OnEnable(){
				if (GetComponent<Animator> ()) {
						transform.GetChild (0).GetComponent<Animator> ().SetBool (animName, true);
				}
		}
		// Update is called once per frame
		void Update () {
				if(canSee){
		Vector2 v = rigidbody2D.velocity;  
		float angle = Mathf.Atan2 (v.y, v.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis (angle - 180, Vector3.forward);
				}
	}
}
