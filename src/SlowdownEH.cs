/*
 * Reacts to the player's collisions during a GMEH round, matching the other object by name or tag.
 * Trigger objects restart GMEH, set a MonkeyAnimationController flag and start slow motion through
 * TimeManager. Tree colliders and darts report a hit or a wrong answer to GMEH and start a
 * two-second blink of Monkey and Head.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlowdownEH : MonoBehaviour
{
    private GameObject gm;
    private GameObject tree;
    public GameObject Monkey;
    public GameObject Head;
    public TimeManager timeManager;
    public string temp;
    
    private bool isCollidedWithObj1 = false;
    private bool isCollidedWithObj2 = false;
    
    public void OnCollisionEnter(Collision collision)
    {
        gm = GameObject.Find("_GM");
        // Triger sets istrigger and Triger1 sets isslide, while Bullet only slows time.
        if(collision.gameObject.name == "Triger")
        {
            isCollidedWithObj1 = true;
            gm.GetComponent<GMEH>().Start();
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().istrigger = true;
            timeManager.DoSlowmotion();
           
            
        }
        
        if(collision.gameObject.name == "Bullet")
        {
            isCollidedWithObj1 = true;
            timeManager.DoSlowmotion();
           
          
           
            
        }
        if(collision.gameObject.name == "Triger1")
        {
            isCollidedWithObj1 = true;
            gm.GetComponent<GMEH>().Start();
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().isslide = true;
            timeManager.DoSlowmotion();
           
          
           
            
        }
        if(collision.gameObject.name == "Col")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;
            // DoBlinks and StopBlink are started together, and StopBlink ends the blink after 2
            // seconds.
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMEH>().hit();
            
        }
        if(collision.gameObject.name == "Col1")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMEH>().hit();
        }

        if (collision.gameObject.tag == "dart")
        {
            gm.GetComponent<GMEH>().wrongAns();
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            temp = collision.gameObject.tag;
        }
    }
    
    IEnumerator DoBlinks()
    {
        while (true)
        {
            yield return new WaitForSeconds( 0.3f );
            Debug.Log("Toggled");
            // Every 0.3 seconds both objects flip between shown and hidden, until StopBlink stops
            // this coroutine.
            if(Monkey.activeSelf) {Monkey.SetActive(false); }
            else { Monkey.SetActive(true);}

            if (Head.activeSelf)
            {
                Head.SetActive(false);
            }
            else
            {
                Head.SetActive(true);
            }
        }
    }

    public IEnumerator StopBlink ()
    {
        while (true)
        {
            // After 2 seconds both objects are shown again, so the blink never leaves them hidden,
            // and then both coroutines are stopped by name. Stopping by name ends every running
            // copy, so a second hit within those 2 seconds blinks only until the first timer ends.
            yield return new WaitForSeconds(2.0f);
            Monkey.SetActive(true);
            Head.SetActive(true);
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }

   
}
