/*
 * Handles the player's collisions in a scene managed by GMHE. "Triger" and "Triger1" restart GMHE,
 * set the istrigger or isslide flag on MonkeyAnimationController and slow time; "Bullet" only
 * slows time. Hits from "Col" or "Col1" call hit, and objects tagged "dart" call wrongAns. Each of
 * these hits starts a blink in which Monkey and Head toggle every 0.3 seconds until StopBlink
 * makes both visible again after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlowdownHE : MonoBehaviour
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

        if (collision.gameObject.name == "Triger")
        {
            isCollidedWithObj1 = true;
            gm.GetComponent<GMHE>().Start();
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().istrigger = true;
            timeManager.DoSlowmotion();
        }
        if (collision.gameObject.name == "Bullet")
        {
            isCollidedWithObj1 = true;
            timeManager.DoSlowmotion();
        }
        if (collision.gameObject.name == "Triger1")
        {
            isCollidedWithObj1 = true;
            gm.GetComponent<GMHE>().Start();
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().isslide = true;
            timeManager.DoSlowmotion();
        }

        if (collision.gameObject.name == "Col")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;

               // Both coroutines are started by name so that StopBlink can stop them by name.
               StartCoroutine("DoBlinks");
               StartCoroutine("StopBlink");    
             
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMHE>().hit();
            


        }
        if (collision.gameObject.name == "Col1")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;

               StartCoroutine("DoBlinks");
               StartCoroutine("StopBlink");    
             
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMHE>().hit();
            


        }
        if (collision.gameObject.tag == "dart")
        {
            gm.GetComponent<GMHE>().wrongAns();
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            temp = collision.gameObject.tag;
                
        }
    }
    IEnumerator DoBlinks()
    {
        while (true)
        {
            // WaitForSeconds follows scaled time, so under slow motion the toggling is slower in
            // real time.
            yield return new WaitForSeconds(0.3f);
            Debug.Log("Toggled");
            if (Monkey.activeSelf == true)
            {
                Monkey.SetActive(false);
            }
            else
            {
                Monkey.SetActive(true);
            }
            if (Head.activeSelf == true)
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
        while (true)
        {
            // After two seconds both objects are forced visible, whatever the last toggle left,
            // and both coroutines stop.
            yield return new WaitForSeconds(2f);
            Monkey.SetActive(true );
            Head.SetActive(true);
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }
}
