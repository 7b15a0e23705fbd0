/*
 * Drives the player animator's bool parameters for the bat's swings and reactions. hitBtnClicked
 * and plateBtnClicked start a hit or plate swing and set batSpeed to 2.5 or 0.8, and are ignored
 * until the current swing is cleared; boldAnim and happyAnim reset every flag before starting
 * their reaction.
 */
using UnityEngine;

public class batScript : MonoBehaviour {

    private Animator currentAnimator;

    private float myTime;

    public float batSpeed
    {
        get;
        private set;
    }

    private bool batInOgPost
    {
        get;
        set;
    }
    private bool happySadAnimPlayeing
    {
        get;
        set;
    }
    private bool hitPlatBtnClicked
    {
        get;
        set;
    }

    // Use this for initialization
    void Start()
    {
        currentAnimator = GameObject.FindWithTag("Player").GetComponent<Animator>();
        batInOgPost = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void hitBtnClicked()
    {
        // hitPlatBtnClicked stays true until complteAnim, boldAnim or happyAnim clears it, so
        // presses during a swing do nothing.
        if (hitPlatBtnClicked)
            return;

        happySadAnimPlayeing = false;
        hitPlatBtnClicked = true;
        batSpeed = 2.5f;
        currentAnimator.SetBool("hitAnim", true);
    }

    public void plateBtnClicked()
    {
        if (hitPlatBtnClicked)
            return;
        happySadAnimPlayeing = false;
        hitPlatBtnClicked = true;
        batSpeed = 0.8f;
        currentAnimator.SetBool("platAnim", true);
    }

    public void boldAnim()
    {
        happySadAnimPlayeing = true;
        hitPlatBtnClicked = false;
        // Clearing all four bools first stops an earlier swing or reaction from staying on with
        // the new one.
        stopAllAnim();
        currentAnimator.SetBool("boldAnim", true);
    }

    public void happyAnim()
    {
        happySadAnimPlayeing = true;
        hitPlatBtnClicked = false;
        stopAllAnim();
        currentAnimator.SetBool("highScoreAnim", true);
    }

    public void stopAllAnim()
    {
        currentAnimator.SetBool("platAnim", false);
        currentAnimator.SetBool("hitAnim", false);
        currentAnimator.SetBool("boldAnim", false);
        currentAnimator.SetBool("highScoreAnim", false);
    }

    void complteAnim()
    {
        // While a reaction plays this leaves its flags set; otherwise it ends the swing and lets
        // the buttons work again.
        if (happySadAnimPlayeing)
            return;
        hitPlatBtnClicked = false;
        stopAllAnim();
    }
}
