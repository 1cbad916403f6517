/*
 * Makes this object periodically swell and shrink in scale. FixedUpdate waits TimeBetweenPulse
 * seconds, then grows the scale by steps proportional to the starting scale until the x scale
 * passes MaxSize. It then shrinks the scale back to the starting size and restarts the wait; the
 * grow flag and Timer carry that cycle across steps. Only the x component decides when to switch
 * direction.
 */
using UnityEngine;

public class GUIPulse : MonoBehaviour {

    /// <summary>
    /// Peak scale as a multiple of the starting scale, e.g. 1.2 for a 20% swell; at or below 1 the
    /// grow test fails from the start, so the timer just restarts and nothing visibly changes.
    /// </summary>
    public float PulseForce;
    public float TimeBetweenPulse;
    private Vector3 MaxSize;
    private Vector3 InitSize;
    /// <summary>
    /// Scale change per second as a fraction of the starting scale; growing from 1x to PulseForce
    /// takes about (PulseForce - 1) / GrowSpeed seconds, which is 0.1 s for 1.2 and 2.
    /// </summary>
    public float GrowSpeed;
    private float Timer;
    private bool grow;
	// Use this for initialization
	void Start () {
	    
        MaxSize = transform.localScale*PulseForce;
        grow = true;
        // Backdating the timer by 59 seconds lets the first pulse start at once when
        // TimeBetweenPulse is shorter than that.
        Timer = Time.time-59.0f;
        InitSize = transform.localScale;
	}
	
	void FixedUpdate () {
        if (Time.time - Timer > TimeBetweenPulse)
        {
            if (transform.localScale.x < MaxSize.x && grow)
            {
                
                // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the size change per
                // second does not depend on frame rate.
                transform.localScale +=
                    new Vector3(GrowSpeed * Time.deltaTime * InitSize.x, GrowSpeed * Time.deltaTime * InitSize.y, GrowSpeed * Time.deltaTime * InitSize.z);
                // The last grow step can overshoot MaxSize slightly; the direction flips after it.
                if (transform.localScale.x > MaxSize.x)
                {
                    grow = false;
                }
            }
            else
            {
                if (transform.localScale.x > InitSize.x)
                    transform.localScale -= 
                        new Vector3(GrowSpeed * Time.deltaTime * InitSize.x, GrowSpeed * Time.deltaTime * InitSize.y, GrowSpeed * Time.deltaTime * InitSize.z);
                else
                    if (transform.localScale.x <= InitSize.x)
                    {
                        // Timer is stamped only once the shrink finishes, so the wait counts from
                        // the end of a pulse, not its start.
                        grow = true;
                        Timer = Time.time;
                    }
            }
        }
	}
}
