/*
 * Turns swipe gestures, touch drags and keyboard axes into movement and one-frame Animator pulses.
 * Callbackre and checkTouch both map an upward swipe to Jumping and a downward one to Sliding, and
 * those and the other public methods only change flags. Update moves and turns the transform, then
 * writes each flag to its Animator bool and clears it, so a bool stays true for a single frame.
 */
using UnityEngine;
using System;

public class MonkeyAnimationController : MonoBehaviour {

    /// <summary>
    /// Static, so every instance shares the Animator assigned by whichever Start ran last.
    /// </summary>
    private static Animator anim;
    public bool istrigger;
    public bool isslide;
    public bool ishittree;
    public bool isstumble;
    public bool isgoofy;
    public bool isflip;
    public bool ishit;

    public float startTouchPosition, endTouchPosition;

    private float swipeStartY;
    private float swipeEndY;


    public float speed = 2.0F;
    public float rotationSpeed = 75.0F;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
    }

    public void Awake()
    {
        // Register a delegate as a callback, called whenever a FlickSwipe gesture occurs.
        SimpleGesture.OnFlickSwipe(Callbackre);
    }

    /// <summary>
    /// Compares only vertical screen positions, where y grows upward: start 100 and end 300 jumps,
    /// start 300 and end 100 slides, and equal y sets no flag.
    /// </summary>
    public void Callbackre(GestureInfoSwipe gesture)
    {
        swipeStartY = gesture.firstPosition.y;
        swipeEndY = gesture.endPosition.y;

        if (swipeStartY < swipeEndY) 
        {
            Jumping();
        } 
        else if (swipeStartY > swipeEndY) 
        {
            Sliding();
        }
        else 
        {
        }

        UnityEngine.Debug.Log(String.Empty + gesture.direction);
    }

    // Update is called once per frame
    void Update () {

        // Axes are scaled by speed and rotationSpeed, then by deltaTime, so motion is per second:
        // a vertical axis of 1 at speed 2.0 over a 0.02 s frame moves 0.04 units along local z.
        float translation = Input.GetAxis("Vertical") * speed;
        float rotation = Input.GetAxis("Horizontal") * rotationSpeed;

        translation *= Time.deltaTime;
        rotation *= Time.deltaTime;

        this.transform.Translate(0, 0, translation);
        this.transform.Rotate(0, rotation, 0);

        // Each block writes true and clears its flag in the same frame, so the next Update writes
        // false; a flag set after this point shows on the following frame.
        if (istrigger)
            {
                anim.SetBool("IsJumping", true);
                istrigger = !istrigger;

            }
        else
            {
                anim.SetBool("IsJumping", false);
            }

        if (Input.GetKey(KeyCode.S))
        {
            anim.SetBool("IsFalling", true);
        }

        if (isslide)
            {
                anim.SetBool("IsSlide", true);
                isslide = !isslide;
            }
        else
            {
                anim.SetBool("IsSlide", false);
            }

        if (ishit)
        {
            anim.SetBool("IsHit", true);
            ishit = !ishit;
        }
        else
        {
            anim.SetBool("IsHit", false);
        }

        if (ishittree)
        {
            anim.SetBool("IsHitTree", true);
            ishittree = !ishittree;
        }
        else
        {
            anim.SetBool("IsHitTree", false);
        }

        if (isstumble)
        {
            anim.SetBool("IsStumble", true);
            isstumble = !isstumble;
        }
        else
        {
            anim.SetBool("IsStumble", false);
        }

        if (isgoofy)
        {
            anim.SetBool("Goofy", true);
            isgoofy = !isgoofy;
        }
        else
        {
            anim.SetBool("Goofy", false);
        }

        if (isflip)
        {
            anim.SetBool("IsFlip", true);
            isflip = !isflip;
        }
        else
        {
            anim.SetBool("IsFlip", false);
        }

        // Runs after the flags are consumed, so swipes detected here reach the Animator next
        // frame.
        checkTouch();

    }

    /// <summary>
    /// Jumping and Sliding set their flag, since one swipe reaches them both through the gesture
    /// callback and through checkTouch. The others toggle, so two calls before the next Update
    /// cancel out.
    /// </summary>
    public void Jumping()
    {
        istrigger = true;
    }

    public void Sliding()
    {
        isslide = true;
    }

    public void Hittree()
    {
        ishittree = !ishittree;
    }

    public void Stumble()
    {
        isstumble = !isstumble;
    }

    public void Goofy()
    {
        isgoofy = !isgoofy;
    }

    public void Flip()
    {
        isflip = !isflip;
    }

    public void Hit()
    {
        ishit = !ishit;
        Handheld.Vibrate();
    }

    /// <summary>
    /// Every touch in the frame is checked, but all share one start field, so with several fingers
    /// a Began from one can replace the start that another's Ended compares against.
    /// </summary>
    void checkTouch()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Began)
            {
               startTouchPosition = touch.position.y;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                endTouchPosition = touch.position.y;
                // Equal start and end y set no flag.
                if (endTouchPosition > startTouchPosition)
                {
                    Jumping();
                }
                else if (endTouchPosition < startTouchPosition)
                {
                    Sliding();
                }
            }
        }
    }
}
