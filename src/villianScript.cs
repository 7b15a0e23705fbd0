/*
 * Stops the linear and angular motion of any ball-tagged body entering its trigger;
 * currentVillianType is not read here.
 */
using UnityEngine;

public class villianScript : MonoBehaviour {

	public enum villianType{dumbVillian,magneticVillian,catcherVillian}

	public villianType currentVillianType;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag ("ball")) {
			other.rigidbody2D.velocity = Vector2.zero;
			other.rigidbody2D.angularVelocity = 0f;
		}
	}
}
