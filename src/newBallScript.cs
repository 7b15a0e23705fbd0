/*
 * Runs one pooled ball from launch to retirement. Each enable puts it back at its spawn point,
 * restores physics and launches it leftward; a single shared shadow follows it. It retires on
 * timeout, on hitting a bubble, on a platform after a bat hit, or when resting on Ground, and each
 * exit writes the thrower's myTime to schedule the next throw.
 */
using UnityEngine;

public class newBallScript : MonoBehaviour
{
    
    #region Variables / Properties

    #region Variables


    private bool _disableTheBall;
    
 
    /// <summary>
    /// Level time after which the ball retires itself: now plus timeAfterDisable on enable, now
    /// plus 2 after a bat hit.
    /// </summary>
    private float myTime;


    private Vector3 shadowOGScale;
  
    #endregion

    #region Properties

    /// <summary>
    /// Slot in the thrower's pool, set by newThrowerScript when the pool is built.
    /// </summary>
    public int ballNumb { private get; set; }

    private batScript bS { get; set; }

    private newThrowerScript tS { get; set; }

    public bool didHitBat { get; private set; }

    public float timeAfterDisable { private get; set; }

    private ballHelper bHRef { get; set; }
    public bool isDownLocation;
    private bool touchedGrndFirstTime{get;set;}

    private float ogGravityScale { get; set; }

	public Vector2 ballSpeedRndRange { private get;  set; }

	/// <summary>
	/// Velocity from the last FixedUpdate, so the bat handler reflects the incoming motion instead
	/// of what the contact already changed.
	/// </summary>
	private Vector3 oldVelo;
    public float yPostOfBall { private get;  set; }

	/// <summary>
	/// Awake stores the prefab position, but the thrower overwrites it after applying its downward
	/// offsets.
	/// </summary>
	public Vector3 ogPosition { private get; set; }

	private Transform shadowGM { get; set; }

	private dirtAnimScript planetDesRef { get; set; }

	private Transform throwerGM  { get; set; }

    /// <summary>
    /// Setting true deactivates the ball; setting false does not reactivate it.
    /// </summary>
    public bool disableTheBall
    {
        get{ return _disableTheBall;}
        set{ _disableTheBall = value;
            if (value == true)
            {
                gameObject.SetActive(false);
            }
        }
    }

    #endregion

    #endregion
    #region Methods

    #region Standard Unity Methods

    void Awake ()
    {
		
      
        // Needs objects tagged Player, thrower, planetDestoryG and shadowG; every ball shares the
        // one shadowG transform.
        bS = GameObject.FindWithTag("Player").GetComponent<batScript>();
        tS = GameObject.FindWithTag("thrower").GetComponent<newThrowerScript>();
		planetDesRef = GameObject.FindWithTag ("planetDestoryG").GetComponent <dirtAnimScript> ();
		shadowGM = GameObject.FindWithTag ("shadowG").transform;
		throwerGM = GameObject.FindWithTag ("thrower").transform;
		shadowOGScale = shadowGM.localScale;

		timeAfterDisable = 4;

		if (GetComponent<ballHelper> ()) {
			bHRef = GetComponent<ballHelper> ();
		}

		// Saved because a bat hit forces gravityScale to 1; OnEnable restores it.
		ogGravityScale = rigidbody2D.gravityScale;

		ogPosition = transform.position;



    }


    void OnEnable ()
	{
		

		// Motion is cleared before the teleport so the previous throw's velocity does not carry
		// over.
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.angularVelocity = 0f;
		transform.position = ogPosition;
		shadowGM.position = new Vector2 (transform.position.x, shadowGM.position.y);
		shadowGM.GetComponent <SpriteRenderer> ().enabled = true;
		shadowGM.localScale = shadowOGScale;
		rigidbody2D.gravityScale = ogGravityScale;
        gameObject.layer = LayerMask.NameToLayer("Default");
		// Example: enabled at 10 s with the default 4 gives a timeout at 14 s.
		myTime = Time.timeSinceLevelLoad+timeAfterDisable;
		didHitBat = false;
		touchedGrndFirstTime = false;

		// x is minus 1200 to 1300 with the thrower's default range; the integer Range gives y from
		// 50 to 99. Scaling by mass makes the velocity change the same for any mass.
		Vector2 addedForce = new Vector2 (-Random.Range (tS.ballSpeedRange.x, tS.ballSpeedRange.y) * rigidbody2D.mass, Random.Range (50, 100) * rigidbody2D.mass);
		// Balls with a ballHelper get no launch force here.
		if (bHRef != null) {
		} else {
			rigidbody2D.AddForce (addedForce);
		}
	
	}

	void OnDisable ()
	{
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.angularVelocity = 0f;
		transform.localEulerAngles = Vector3.zero;
		shadowGM.position = new Vector2 (throwerGM.position.x, shadowGM.position.y);
	} 
	void Update ()
	{
		// The shadow keeps its y, and its scale shrinks by 0.1 per unit of height: with an
		// original scale of 1 and the ball 3 units up, it is 0.7.
		shadowGM.position = new Vector2 (transform.position.x, shadowGM.position.y);
		float diff = Mathf.Abs (transform.position.y - shadowGM.position.y);
		shadowGM.GetComponent <SpriteRenderer> ().enabled = GetComponent < SpriteRenderer> ().enabled;
		shadowGM.localScale = new Vector3 (shadowOGScale.x - diff * 0.1f, shadowOGScale.y - diff * 0.1f, shadowGM.localScale.z);

		// Timeout: the next throw comes 0.1 s later.
		if (myTime < Time.timeSinceLevelLoad) {
			tS.myTime = Time.timeSinceLevelLoad + 0.1f;
			gameObject.SetActive (false);
		}
		
	}
		/// <summary>
		/// Hides the shadow and schedules the next throw in 0.5 s; with bringSameBall the thrower's
		/// next slot becomes this exact ball's index, which also updates its preview image.
		/// </summary>
		public void DisableBall(bool bringSameBall){
			tS.myTime = Time.timeSinceLevelLoad + 0.5f;
		shadowGM.GetComponent <SpriteRenderer> ().enabled = false;
		if (bringSameBall) {
			tS.myRandNumb = ballNumb;
		}
			gameObject.SetActive (false);
		}

	void FixedUpdate ()
	{
		oldVelo = rigidbody2D.velocity;
	}
		
   
    void OnCollisionEnter2D(Collision2D other)
    {
		// Bubble number n plays audio clip n-1 and adds n to both the saved career total and the
		// round score.
		if (other.collider.CompareTag ("bubble")) {
			
			planetDesRef.startPlanetAnim (other.transform.position, other.collider.name.Replace ("(Clone)", ""),other.collider.GetComponent <bubbleScript>().number);
			shadowGM.GetComponent <SpriteRenderer> ().enabled = false;
			Camera.main.GetComponent <gameManager> ().playAudio (other.collider.GetComponent <bubbleScript> ().number - 1);
			impScript.instance.totalScore += other.collider.GetComponent <bubbleScript>().number;

			Camera.main.GetComponent <gameManager> ().score += other.collider.GetComponent <bubbleScript>().number;
			Destroy (other.collider.gameObject);
			
			tS.myTime = Time.timeSinceLevelLoad + 0.5f;
			gameObject.SetActive(false);
			
		} else if (other.collider.CompareTag ("bat")&&!didHitBat) {

			if (bHRef != null) {
				bHRef.canRotate = false;
			
			}

            // After a hit, the ball moves to the Ball layer, gets 2 s to live and uses gravity 1.
            gameObject.layer = LayerMask.NameToLayer("Ball");
			myTime = Time.timeSinceLevelLoad + 2;
            rigidbody2D.gravityScale = 1;
			if (GetComponent <SpriteRenderer> ()) {
				GetComponent <SpriteRenderer> ().enabled = true; 
                if (transform.childCount > 0)
                {
                    transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                }
			} 

			if (GetComponent<fastBallExtraScript> ()) {
				GetComponent<fastBallExtraScript> ().canSee = true;
			}
            // Absolute values send the rebound up and right whatever the normal is.
            Vector2 newDir = Vector3.Reflect(oldVelo, other.contacts[0].normal);
			newDir = new Vector2 (Mathf.Abs(newDir.x), Mathf.Abs (newDir.y));
            // This is |60 - |vx||: incoming vx -20 gives 40, -50 gives 10, -70 gives 10.
            float newSpeed = Mathf.Abs((60f-Mathf.Abs(oldVelo.x))*0.5f)*2f;
            rigidbody2D.velocity = Vector2.zero; rigidbody2D.angularVelocity = 0f;
            Debug.DrawLine(other.contacts[0].point, newDir);
            // newDir is not normalised; Reflect keeps the incoming speed, so that speed also
            // scales the force.
            rigidbody2D.AddForce(newDir * newSpeed * bS.batSpeed*rigidbody2D.mass*rigidbody2D.gravityScale);

			didHitBat = true;
		}else if(other.collider.CompareTag("platform")&& didHitBat){

			tS.myTime = Time.timeSinceLevelLoad + 0.5f;
			shadowGM.GetComponent <SpriteRenderer> ().enabled = false;
			gameObject.SetActive(false);
		
		}
	
    }



void OnCollisionStay2D (Collision2D other)
	{
		// Retires a ball that has nearly stopped (both axes under 1) on Ground after a bat hit,
		// with the next throw 1 s later.
		if (Mathf.Abs (rigidbody2D.velocity.x) < 1) {
			if (Mathf.Abs (rigidbody2D.velocity.y) < 1 && didHitBat) {
				if (other.collider.CompareTag ("Ground")) {
					Debug.Log ("ball staying on grnd");
					tS.myTime = Time.timeSinceLevelLoad + 1;
					shadowGM.GetComponent <SpriteRenderer> ().enabled = false;
					gameObject.SetActive(false);
				}
			}
		}
	}
    #endregion
    #endregion
}
