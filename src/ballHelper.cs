/*
 * Moves one ball along the pattern picked by whtKindOfBall. OnEnable resets every per-run field,
 * copies the public speed and gravity into working copies, gives several kinds a starting push,
 * and sets up stop points or a blinking trail, so a disabled ball can be re-enabled to run again.
 * Update then calls the pattern method for that kind each frame while canRotate is true. Many
 * pattern methods overwrite the rigidbody velocity from the working speed and gravity, changing
 * them on timers kept in myTime or when a short downward raycast from the ball's underside hits
 * the platform layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class ballHelper : MonoBehaviour {

    /// <summary>
    /// Working copies of speedOfFastNFuriousBall and gravity; Awake and OnEnable reset them from
    /// the public values and the patterns scale or flip them, so the public values stay the base to
    /// return to.
    /// </summary>
    private float _speedOfFastNFuriousBall, _gravity;

    private bool _canRotate;
    private int _numbOfStop;
    /// <summary>
    /// Stop points for the magical kind, ordered from the ball toward the bat and indexed by
    /// positionPnter.
    /// </summary>
    private List<Vector3> positionOfStopper;
    private float dist;
    /// <summary>
    /// For the magical kind, true while travelling to the next stop and false while waiting;
    /// normalTwist clears it on first landing, and slowFastSlow uses it to know whether the next
    /// toggle slows down or speeds up.
    /// </summary>
    private bool letsMoveHomi, goDown;
    private int positionPnter;
    /// <summary>
    /// Deadline compared with Time.timeSinceLevelLoad; each pattern moves it ahead by
    /// ballWaitingTime or a fixed delay to time its next step.
    /// </summary>
    private float myTime;
    private GameObject batObj;
    /// <summary>
    /// The WTF kinds alternate kicks on ground contact; true means the next kick goes toward -x.
    /// </summary>
    private bool isGoingBack;

    public float speed
    {
        get;
        set;
    }

    // kind of ball
    public typeOfBall whtKindOfBall;

    //time after ball stop
    public float ballWaitingTime;

    //gravity
    public float speedOfFastNFuriousBall = 100;
    /// <summary>
    /// Several patterns use this as a vertical velocity, so a negative value moves the ball down
    /// and flipping its sign sends it up.
    /// </summary>
    public float gravity = -0.5f;

    //blinking ball opacity GameObject
    public GameObject blinkToFollowGm;
    /// <summary>
    /// Trail for the blink kinds, created once in OnEnable and then moved, shown and hidden
    /// together with the sprite.
    /// </summary>
    private GameObject trailGm;

    //force Kitni lgaani h
    public Vector2 withForceBallIsMoving
    {
        private get;
        set;
    }

    //original color
    private Color OGColor
    {
        get;
        set;
    }

    /// <summary>
    /// Setting this rebuilds the stop list from the current ball and bat positions, so it must be
    /// set after the ball is placed; with 0 the loop never runs and the list stays empty.
    /// </summary>
    public int numbOfStop
    {
        private get
        {
            return _numbOfStop;
        }
        set
        {
            _numbOfStop = value;

            if (positionOfStopper != null)
            {
                positionOfStopper.Clear();
                positionOfStopper = null;
            }

            if (batObj == null)
                batObj = GameObject.FindWithTag("bat");
            positionOfStopper = new List<Vector3>(0);

            // Horizontal gap to the bat, split into numbOfStop + 1 equal steps going toward -x
            // from the ball.
            float distance = Mathf.Abs(batObj.transform.position.x - this.transform.position.x);
            for (int i = 1; i <= _numbOfStop; i++)
            {
                // Example: ball x 10, bat x -10, two stops: distance 20, step 20 / 3, stops near
                // 3.33 and -3.33, then the extra stop at -15.
                positionOfStopper.Add(new Vector3(this.transform.position.x - (distance / (_numbOfStop + 1)) * i, this.transform.position.y, this.transform.position.z));

                // The extra end point makes the list numbOfStop + 1 long, so its last index equals
                // numbOfStop, which magicalBall checks to stop for good.
                if (i == _numbOfStop)
                    positionOfStopper.Add(new Vector3(batObj.transform.position.x - 5, this.transform.position.y, this.transform.position.z));
            }
        }
    }

    /// <summary>
    /// Gates all pattern movement in Update; setting false also parks the trail on the ball and
    /// hides it, while setting true leaves the trail alone.
    /// </summary>
    public bool canRotate
    {
        get
        {
            return _canRotate;
        }
        set
        {
            if (!value)
            {
                if (trailGm)
                {
                    this.trailGm.transform.position = this.transform.position;
                    trailGm.GetComponent<Animator>().enabled = false;
                    trailGm.SetActive(false);
                }
            }
            _canRotate = value;
        }
    }
    public bool canMoveBall
    {
        get;
        set;
    }

    /// <summary>
    /// Runs on every activation; Awake has already found the bat before the first call.
    /// </summary>
    void OnEnable()
    {
        goDown = true;
        canRotate = true;
        isGoingBack = false;
        myTime = Time.timeSinceLevelLoad;

        // myTime moves ahead by ballWaitingTime so the first blink toggle waits one interval; the
        // surprise kind shortens this further below.
        if (whtKindOfBall == typeOfBall.blinkBall || whtKindOfBall == typeOfBall.supriseBlinkBall)
        {
            myTime = Time.timeSinceLevelLoad + ballWaitingTime;
            // A ball put back in the pool while hidden starts its blinking shown again.
            GetComponent<SpriteRenderer>().enabled = true;
            // On the first activation the trail is created hidden with its animator off; on later
            // activations the existing trail is moved to the ball and shown.
            if (this.trailGm == null)
            {
                this.trailGm = Instantiate(this.blinkToFollowGm, this.transform.position, Quaternion.identity) as GameObject;
                this.trailGm.SetActive(false);
                trailGm.GetComponent<Animator>().enabled = false;
            }
            else
            {
                this.trailGm.transform.position = this.transform.position;
                this.trailGm.SetActive(true);
                trailGm.GetComponent<Animator>().enabled = true;
            }
        }
        
        positionPnter = 0;
        letsMoveHomi = true;
        canMoveBall = true;
        // The working copies must be reset before the slowFast block below scales them, or values
        // changed in a previous run would carry over.
        _speedOfFastNFuriousBall = speedOfFastNFuriousBall;
        _gravity = gravity;
        if (whtKindOfBall == typeOfBall.custGravityBall)
            GetComponent<newBallScript>().timeAfterDisable = 10.5f;

        if (whtKindOfBall == typeOfBall.fastBall)
            GetComponent<newBallScript>().timeAfterDisable = 2.5f;

        //magical ball
        if (whtKindOfBall == typeOfBall.magicalBall)
        {
            // Integer Random.Range excludes the upper bound, so this picks 1 or 2 stops.
            numbOfStop = Random.Range(1, 3);
        }

        if (whtKindOfBall == typeOfBall.blinkBall || whtKindOfBall == typeOfBall.bouncingBall || whtKindOfBall == typeOfBall.normal || whtKindOfBall == typeOfBall.normalTwistBall)
        {
            // Scaling by mass keeps the change in velocity the same for any rigidbody mass; x is
            // 1200 to 1299 toward -x, y 50 to 99 upward.
            Vector2 force = new Vector2(-(Random.Range(1200, 1300) * this.rigidbody2D.mass), Random.Range(50, 100) * this.rigidbody2D.mass);
            this.rigidbody2D.AddForce(force);
        }

        if (whtKindOfBall == typeOfBall.supriseBlinkBall)
        {
            // Both bounds are 1400, so the horizontal push is always 1400 times the mass.
            Vector2 force = new Vector2(-(Random.Range(1400, 1400) * this.rigidbody2D.mass), Random.Range(50, 100) * this.rigidbody2D.mass);
            this.rigidbody2D.AddForce(force);
            // The surprise ball hides after only 0.1 seconds instead of a full blink interval.
            myTime = Time.timeSinceLevelLoad + 0.1f;
        }

        if (whtKindOfBall == typeOfBall.WTFBall || whtKindOfBall == typeOfBall.wtfBallTwoStop)
        {
            Vector2 force;
            // Each WTF kind gets a launch force plus the kick sizes that WTFBallKyaRe reuses on
            // every ground contact.
            if (whtKindOfBall == typeOfBall.wtfBallTwoStop)
            {
                force = new Vector2(-(650 * this.rigidbody2D.mass), 100 * this.rigidbody2D.mass);
                withForceBallIsMoving = new Vector2(430, 280);
            }
            else
            {
                force = new Vector2(-(800 * this.rigidbody2D.mass), 100 * this.rigidbody2D.mass);
                withForceBallIsMoving = new Vector2(680, 300);
            }

            GetComponent<newBallScript>().timeAfterDisable = 8;
            this.rigidbody2D.AddForce(force);
        }

        if (whtKindOfBall == typeOfBall.slowFast)
        {
            // slowFast starts at 15% speed and 8% gravity; fastAndFurious raises it to full speed
            // on ground contact.
            _speedOfFastNFuriousBall = speedOfFastNFuriousBall * 0.15f;
            _gravity = gravity * 0.08f;
            GetComponent<newBallScript>().timeAfterDisable = 8;
        }

    }

    // Use this for initialization
    void Awake()
    {
        // Awake runs before the first OnEnable, so working values and batObj are ready before the
        // numbOfStop setter needs the bat.
        _speedOfFastNFuriousBall = speedOfFastNFuriousBall;
        _gravity = gravity;
        OGColor = GetComponent<SpriteRenderer>().color;
        batObj = GameObject.FindWithTag("bat");
    }

    // Update is called once per frame
    void Update()
    {

        // The normal kind only spins; its flight comes from the starting force and the physics
        // engine.
        if (canRotate && whtKindOfBall == typeOfBall.normal)
        {
            transform.Rotate(new Vector3(0, 0, _speedOfFastNFuriousBall * Time.deltaTime));
            return;
        }

        // With canRotate false no pattern runs and the rigidbody keeps its last velocity.
        if (!canRotate)
            return;

        // bouncingBall has no case, so after its starting push it moves under physics alone.
        switch (whtKindOfBall)
        {
            case typeOfBall.custGravityBall:
                slowBallCustGravity();
                break;
            case typeOfBall.magicalBall:
                magicalBall();
                break;
            case typeOfBall.WTFBall:
            case typeOfBall.wtfBallTwoStop:
                WTFBallKyaRe();
                break;
            case typeOfBall.blinkBall:
                blinkBallWahhRe();
                break;
            case typeOfBall.fastAndFuriousBall:
            case typeOfBall.slowFast:
                fastAndFurious();
                break;
            case typeOfBall.sineWaveBall:
                sineWave();
                break;
            case typeOfBall.gugaliBall:
                gugali();
                break;
            case typeOfBall.straightBall:
                goStraight();
                break;
            case typeOfBall.fastBall:
                slowBallCustGravity();
                break;
            case typeOfBall.slowFastSlowFast:
                slowFastSlow();
                break;
            case typeOfBall.bulletBall:
                bullet();
                break;
            case typeOfBall.supriseBlinkBall:
                supriseMan();
                break;
            case typeOfBall.newRotationalBall:
                newRotation();
                break;
            case typeOfBall.normalTwistBall:
                normalTwist();
                break;
        }

    }

    /// <summary>
    /// Flies under physics until it first lands on the platform layer, then stops, switches off
    /// gravity and spins for ballWaitingTime, and afterwards rolls toward +x while the ray finds
    /// the platform.
    /// </summary>
    void normalTwist()
    {
        if (myTime < Time.timeSinceLevelLoad)
        {
            // World y of the ball's bottom edge, from the collider radius times the y scale; the
            // ray length is measured from here.
            float currentHeight = this.transform.position.y - (this.GetComponent<CircleCollider2D>().radius * this.transform.localScale.y);
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(this.transform.position.x, currentHeight), -Vector2.up, 1f, 1 << LayerMask.NameToLayer("platform"));
            if (hit.collider)
            {
                // For this kind only OnEnable sets letsMoveHomi true again, so the stop-and-wait
                // happens once per run.
                if (letsMoveHomi)
                {
                    this.rigidbody2D.velocity = Vector2.zero;
                    this.rigidbody2D.gravityScale = 0f;
                    letsMoveHomi = false;
                    myTime = Time.timeSinceLevelLoad + ballWaitingTime;
                }
                else
                {
                    this.rigidbody2D.velocity = new Vector2(_speedOfFastNFuriousBall * Time.deltaTime, 0);
                }
            }
        }
        else
        {
            // During the wait after landing the ball spins in place.
            if (!letsMoveHomi)
            {
                this.transform.Rotate(new Vector3(0, 0, _speedOfFastNFuriousBall * Time.deltaTime));
            }
        }
    }

    /// <summary>
    /// Steady leftward velocity at 90% of the working speed scaled by frame time, plus the normal
    /// kind's spin.
    /// </summary>
    void newRotation()
    {
        this.rigidbody2D.velocity = -Vector2.right * _speedOfFastNFuriousBall * Time.deltaTime * 0.9f;
        this.transform.Rotate(new Vector3(0, 0, _speedOfFastNFuriousBall * Time.deltaTime));
    }

    /// <summary>
    /// Shows the ball for 0.1 seconds, then hides it and its trail; while hidden, a 1.5-unit ray
    /// looks for Ground and shows the ball again on a hit.
    /// </summary>
    void supriseMan()
    {
        if (myTime < Time.timeSinceLevelLoad)
        {
            // Infinity makes this timed toggle fire only once per activation.
            myTime = float.PositiveInfinity;
            this.GetComponent<SpriteRenderer>().enabled = !this.GetComponent<SpriteRenderer>().enabled;

            if (this.GetComponent<SpriteRenderer>().enabled)
            {
                trailGm.SetActive(true);
                trailGm.GetComponent<Animator>().enabled = true;
                this.trailGm.transform.position = this.transform.position;

                Vector2 v = this.rigidbody2D.velocity;
                float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
                // Atan2 gives the velocity heading in degrees and subtracting 180 points the trail
                // backward; example: v = (-5, 0) gives heading 180 and trail rotation 0.
                this.trailGm.transform.rotation = Quaternion.AngleAxis(angle - 180, Vector3.forward);
            }
            else
            {
                trailGm.SetActive(false);
                trailGm.GetComponent<Animator>().enabled = false;
            }
        }

        float currentHeight = this.transform.position.y - (this.GetComponent<CircleCollider2D>().radius * this.transform.localScale.y);
        // Only a hidden ball looks for the ground, so once shown again it stays visible for the
        // rest of the run.
        if (!this.GetComponent<SpriteRenderer>().enabled)
        {
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(this.transform.position.x, currentHeight), -Vector2.up, 1.5f, 1 << LayerMask.NameToLayer("platform"));
            if (hit.collider)
            {
                if (hit.collider.CompareTag("Ground"))
                {
                    this.GetComponent<SpriteRenderer>().enabled = !this.GetComponent<SpriteRenderer>().enabled;

                    if (this.GetComponent<SpriteRenderer>().enabled)
                    {
                        trailGm.SetActive(true);
                        trailGm.GetComponent<Animator>().enabled = true;
                        this.trailGm.transform.position = this.transform.position;

                        Vector2 v = this.rigidbody2D.velocity;
                        float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
                        this.trailGm.transform.rotation = Quaternion.AngleAxis(angle - 180, Vector3.forward);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Flat leftward flight; y is zeroed every frame, so gravity never builds up.
    /// </summary>
    void bullet()
    {
        this.rigidbody2D.velocity = new Vector2(-_speedOfFastNFuriousBall * Time.deltaTime, 0);
    }

    /// <summary>
    /// Every ballWaitingTime alternates between a slow phase at 10% of speed and gravity and the
    /// normal phase, while a 0.1-unit ray watches for Ground.
    /// </summary>
    void slowFastSlow()
    {
        float currentHeight = this.transform.position.y - (this.GetComponent<CircleCollider2D>().radius * this.transform.localScale.y);
        // myTime starts at the enable time, so the first toggle comes at once and the run opens
        // with the slow phase.
        if (myTime < Time.timeSinceLevelLoad)
        {
            myTime = Time.timeSinceLevelLoad + ballWaitingTime;
            if (letsMoveHomi)
            {
                _speedOfFastNFuriousBall = speedOfFastNFuriousBall * 0.1f;
                _gravity = _gravity * 0.1f;
                letsMoveHomi = false;
            }
            else
            {
                // Dividing by 0.1 undoes the earlier multiply; with base speed 100: 100 to 10 when
                // slowing, 10 to 100 when speeding up. Gravity keeps any sign change made on the
                // ground.
                _speedOfFastNFuriousBall = _speedOfFastNFuriousBall / 0.1f;
                _gravity = _gravity / 0.1f;
                letsMoveHomi = true;
            }
        }
        Debug.DrawRay(new Vector3(this.transform.position.x, currentHeight, this.transform.position.z), Vector3.down);
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(this.transform.position.x, currentHeight), -Vector2.up, 0.1f, 1 << LayerMask.NameToLayer("platform"));
        if (hit.collider)
        {
            if (hit.collider.CompareTag("Ground"))
            {
                // Ground contact turns vertical motion upward so the ball bounces off the platform,
                // once, rather than flipping each frame while the ray still reaches the ground.
                _gravity = Mathf.Abs(_gravity);
            }
        }
        // Velocity is set outright each frame, so engine gravity has no lasting effect on this
        // kind.
        this.rigidbody2D.velocity = new Vector2(-_speedOfFastNFuriousBall * Time.deltaTime, _gravity * Time.deltaTime);
    }

    void goStraight()
    {
        this.rigidbody2D.velocity = new Vector2(-_speedOfFastNFuriousBall * Time.deltaTime, 0);
    }

    /// <summary>
    /// Sets only horizontal speed and keeps the current vertical velocity, so gravity and bounces
    /// still shape the path.
    /// </summary>
    void gugali()
    {
        this.rigidbody2D.velocity = new Vector2(-_speedOfFastNFuriousBall * Time.deltaTime, rigidbody2D.velocity.y);
    }

    /// <summary>
    /// Flips the working gravity every ballWaitingTime, so the ball zigzags up and down while
    /// moving left at a steady speed.
    /// </summary>
    void sineWave()
    {
        if (myTime < Time.timeSinceLevelLoad)
        {
            _gravity *= -1;
            myTime = Time.timeSinceLevelLoad + ballWaitingTime;
        }
        this.rigidbody2D.velocity = new Vector2(-_speedOfFastNFuriousBall * Time.deltaTime, _gravity * Time.deltaTime);
    }

    /// <summary>
    /// On Ground contact within 0.1 units, fastAndFurious drops from full to slow and slowFast
    /// rises from slow to full, each also turning gravity upward.
    /// </summary>
    void fastAndFurious()
    {
        float currentHeight = this.transform.position.y - (this.GetComponent<CircleCollider2D>().radius * this.transform.localScale.y);
        Debug.DrawRay(new Vector3(this.transform.position.x, currentHeight, this.transform.position.z), Vector3.down);
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(this.transform.position.x, currentHeight), -Vector2.up, 0.1f, 1 << LayerMask.NameToLayer("platform"));

        if (hit.collider)
        {
            if (hit.collider.CompareTag("Ground"))
            {

                if (whtKindOfBall == typeOfBall.slowFast)
                {
                    // True while speed is under base + 1, so with base 100 the first contact
                    // raises 15 to 100 and later contacts rewrite the same values; gravity -0.5
                    // becomes 0.3.
                    if (_speedOfFastNFuriousBall - 1f < this.speedOfFastNFuriousBall)
                    {
                        _speedOfFastNFuriousBall = speedOfFastNFuriousBall;
                        _gravity = -gravity * 0.6f;
                    }
                }
                else
                {
                    // With base 100, 100 + 1 > 100 switches to 15, then 15 + 1 > 100 is false, so
                    // it switches once; gravity -0.5 becomes 0.05.
                    if (_speedOfFastNFuriousBall + 1f > this.speedOfFastNFuriousBall)
                    {
                        _speedOfFastNFuriousBall = speedOfFastNFuriousBall * 0.15f;
                        _gravity = -gravity * 0.1f;
                    }
                }
            }
        }
        this.rigidbody2D.velocity = new Vector2(-_speedOfFastNFuriousBall * Time.deltaTime, _gravity * Time.deltaTime);
    }

    /// <summary>
    /// Toggles the sprite every ballWaitingTime; on show the trail moves to the ball, restarts and
    /// points behind the motion, on hide it is switched off.
    /// </summary>
    void blinkBallWahhRe()
    {
        if (myTime < Time.timeSinceLevelLoad)
        {
            this.GetComponent<SpriteRenderer>().enabled = !this.GetComponent<SpriteRenderer>().enabled;

            if (this.GetComponent<SpriteRenderer>().enabled)
            {
                trailGm.SetActive(true);
                trailGm.GetComponent<Animator>().enabled = true;
                this.trailGm.transform.position = this.transform.position;

                Vector2 v = this.rigidbody2D.velocity;
                float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
                this.trailGm.transform.rotation = Quaternion.AngleAxis(angle - 180, Vector3.forward);
            }
            else
            {
                trailGm.SetActive(false);
                trailGm.GetComponent<Animator>().enabled = false;
            }

            myTime = Time.timeSinceLevelLoad + ballWaitingTime;
        }
    }

    /// <summary>
    /// Spins continually; on each Ground contact it stops the ball dead and kicks it, alternating a
    /// kick toward +x with a stronger one toward -x.
    /// </summary>
    void WTFBallKyaRe()
    {
        this.transform.Rotate(new Vector3(0, 0, _speedOfFastNFuriousBall * Time.deltaTime));

        float currentHeight = this.transform.position.y - (this.GetComponent<CircleCollider2D>().radius * this.transform.localScale.y);
        Debug.DrawRay(new Vector3(this.transform.position.x, currentHeight, this.transform.position.z), Vector3.down);
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(this.transform.position.x, currentHeight), -Vector2.up, 0.1f, 1 << LayerMask.NameToLayer("platform"));

        if (hit.collider)
        {
            if (hit.collider.CompareTag("Ground"))
            {
                // The 0.3 second cooldown stops one contact from firing several kicks while the
                // short ray still reaches the ground.
                if (myTime < Time.timeSinceLevelLoad)
                {
                    this.rigidbody2D.velocity = Vector2.zero;
                    this.rigidbody2D.angularVelocity = 0;
                    myTime = Time.timeSinceLevelLoad + 0.3f;
                    if (isGoingBack)
                    {
                        // Absolute values fix the direction whatever the stored sign; example:
                        // WTFBall (680, 300) gives (-1020, 285), wtfBallTwoStop (430, 280) gives
                        // (-645, 266).
                        Vector2 forceVector = new Vector2(Mathf.Abs(withForceBallIsMoving.x * 1.5f), Mathf.Abs(withForceBallIsMoving.y * 0.95f));
                        this.rigidbody2D.AddForce(new Vector2(-forceVector.x, forceVector.y));
                        isGoingBack = false;
                    }
                    else
                    {
                        // The first contact always takes this branch because OnEnable clears
                        // isGoingBack; example: (544, 300) for WTFBall, (344, 280) for
                        // wtfBallTwoStop.
                        Vector2 forceVector1 = new Vector2(Mathf.Abs(withForceBallIsMoving.x * 0.8f), Mathf.Abs(withForceBallIsMoving.y));
                        this.rigidbody2D.AddForce(forceVector1);
                        isGoingBack = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Used by custGravityBall and fastBall: moves left at a constant rate and turns vertical
    /// motion upward once a 0.01-unit ray hits Ground.
    /// </summary>
    void slowBallCustGravity()
    {
        float currentHeight = this.transform.position.y - (this.GetComponent<CircleCollider2D>().radius * this.transform.localScale.y);
        Debug.DrawRay(new Vector3(this.transform.position.x, currentHeight, this.transform.position.z), Vector3.down);
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(this.transform.position.x, currentHeight), -Vector2.up, 0.01f, 1 << LayerMask.NameToLayer("platform"));
        if (hit)
        {

            if (hit.collider.CompareTag("Ground"))
            {
                // With the default -0.5 this gives 0.4; nothing here makes it negative again, so
                // the ball keeps rising after the first touch.
                _gravity = gravity * -1 * 0.8f;
            }
        }
        // These values are not multiplied by Time.deltaTime, so they act directly as units per
        // second.
        this.rigidbody2D.velocity = new Vector2(-_speedOfFastNFuriousBall, _gravity);
    }

    /// <summary>
    /// Travels left to each stop, halts, drifts back and down for ballWaitingTime, then heads for
    /// the next; the final stop ends this pattern's movement.
    /// </summary>
    void magicalBall()
    {
        if (letsMoveHomi)
        {
            if (canMoveBall)
            {
                // Only x distance counts; a stop is reached within 0.5 units.
                if (Mathf.Abs(this.transform.position.x - positionOfStopper[positionPnter].x) > 0.5f)
                {
                    this.rigidbody2D.velocity = new Vector2(-_speedOfFastNFuriousBall * Time.fixedDeltaTime, this.rigidbody2D.velocity.y);
                }
                else
                {
                    // The last index equals numbOfStop, the point past the bat; clearing
                    // canMoveBall ends the cycle there.
                    if (positionPnter == numbOfStop)
                        canMoveBall = false;
                    this.rigidbody2D.velocity = Vector2.zero;
                    this.rigidbody2D.angularVelocity = 0;
                    letsMoveHomi = false;
                    myTime = Time.timeSinceLevelLoad + ballWaitingTime;
                }
            }
        }
        else
        {
            if (myTime > Time.timeSinceLevelLoad && canMoveBall)
            {
                // Drift goes toward +x at a quarter speed and down at 5 / numbOfStop; example: two
                // stops give -2.5 times the fixed step.
                this.rigidbody2D.velocity = new Vector2(_speedOfFastNFuriousBall * 0.25f * Time.fixedDeltaTime, (-5 / (float)numbOfStop) * Time.fixedDeltaTime);
            }
            else
            {
                // canMoveBall is checked so a finished ball never advances past the end of the
                // list.
                if (canMoveBall)
                {
                    this.rigidbody2D.velocity = Vector2.zero;
                    this.rigidbody2D.angularVelocity = 0;
                    letsMoveHomi = true;
                    positionPnter = positionPnter + 1;
                }
            }
        }
    }
}
