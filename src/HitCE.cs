/*
 * Makes the monkey stumble and blink after it hits an object named Col. It charges the player
 * through GMCE.hit on _GM, then starts two coroutines by name. DoBlinks flips Monkey and Head
 * visibility every 0.3 seconds. Two seconds in, StopBlink makes both visible again and stops
 * itself and DoBlinks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitCE : MonoBehaviour
{
    GameObject gm;
    public GameObject Monkey;
    public GameObject Head;
    bool isCollidedWithObj1;
    bool isCollidedWithObj2;

    public void OnCollisionEnter(Collision collision)
    {
        gm = GameObject.Find("_GM");
        // Only the object named Col counts; collisions with anything else do nothing.
        if (collision.gameObject.name == "Col")
        {
            Debug.Log("collided tree");
            gm.GetComponent<GMCE>().hit();
            isCollidedWithObj2 = true;
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Stumble();
        }
    }

    IEnumerator DoBlinks()
    {
        for (; ; )
        {
            yield return new WaitForSeconds(.3f);   //controls the speed of toggle
            Debug.Log("Toggled");
            if (Monkey.activeSelf)
            {
                Monkey.SetActive(false);
            }
            else
            {
                Monkey.SetActive(true);
            }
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

    public IEnumerator StopBlink()
    {
        for (; ; )
        {
            yield return new WaitForSeconds(2); //for 2 secs when a monkey is hit
            // Both objects are shown before the blink stops, so the monkey cannot be left hidden
            // by an odd number of toggles.
            Monkey.SetActive(true);
            Head.SetActive(true);
            StopCoroutine("DoBlinks");  //stop doing the blink
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }


}
