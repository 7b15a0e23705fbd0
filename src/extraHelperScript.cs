using UnityEngine;

public class extraHelperScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 500 degrees per second around z, scaled by frame time so the spin rate does not depend
		// on frame rate.
		transform.Rotate (new Vector3(0.0f,0.0f,500*Time.deltaTime));
	}
}
