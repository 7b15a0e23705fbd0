/*
 * Floats a bubble upward, reverses its sideways drift every afterHowLongChangeVelocity seconds,
 * and destroys it 15 seconds after Start.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class bubbleScript : MonoBehaviour {

    [SerializeField]
    private int _number;
    public float upVelocity = 150;
    public float afterHowLongChangeVelocity = 1;

    private float myTime, currentXVelocity;

    public int number
    {
        get
        {
            return _number;
        }
        set
        {
            _number = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        // An upward speed below 0.1 becomes 50 before randomizing; with the default 150 the result
        // lies between 110 and 170.
        upVelocity = (upVelocity < 0.1) ? 50 : upVelocity;
        myTime = Time.timeSinceLevelLoad + afterHowLongChangeVelocity;
        // Integer range, so -50 to 49.
        currentXVelocity = Random.Range(-50, 50);

        upVelocity = Random.Range(upVelocity - 40, upVelocity + 20);

        Destroy(this.gameObject, 15);
    }

    void FixedUpdate()
    {
        if (myTime < Time.timeSinceLevelLoad)
        {
            currentXVelocity = currentXVelocity * -1;
            myTime = Time.timeSinceLevelLoad + afterHowLongChangeVelocity;
        }
        rigidbody2D.velocity = new Vector2(currentXVelocity * Time.fixedDeltaTime, upVelocity * Time.fixedDeltaTime);
    }
}
