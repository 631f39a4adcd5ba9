/*
 * Reacts to this object's collisions by the other object's name or tag. The "Triger" objects
 * restart GMEA, set a MonkeyAnimationController flag and start slow motion through TimeManager;
 * "Bullet" only starts slow motion; "Col" and "Col1" report a hit; and the "dart" tag reports a
 * wrong answer. Hits and darts start a blink, where DoBlinks toggles Monkey and Head every 0.3
 * seconds until StopBlink, after 2 seconds, makes both visible again and stops both coroutines by
 * name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlowdownEA : MonoBehaviour
{
    GameObject gm;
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
        // Each name is checked separately, so one collision can run only the branch for its own
        // name plus the tag check.
        if (collision.gameObject.name == "Triger")
        {
            isCollidedWithObj1 = true;
            
            gm.GetComponent<GMEA>().Start();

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
            
            gm.GetComponent<GMEA>().Start();

            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().isslide = true;
            timeManager.DoSlowmotion();
        }
        if (collision.gameObject.name == "Col")
        {
            Debug.Log("collided tree");
            
            isCollidedWithObj2 = true;    
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMEA>().hit();
        }
        if (collision.gameObject.name == "Col1")
        {
            Debug.Log("collided tree");

            isCollidedWithObj2 = true;
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMEA>().hit();
        }
        if(collision.gameObject.tag == "dart")
        {
            gm.GetComponent<GMEA>().wrongAns();
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            temp = collision.gameObject.tag;

        }
    }

    IEnumerator DoBlinks()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.3f);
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


    /// <summary>
    /// The loop body runs once because it stops this coroutine at the end of its first pass; making
    /// both objects active first keeps the monkey from staying hidden if the blink ends in the off
    /// state.
    /// </summary>
    public IEnumerator StopBlink()
    {
        while (true)
        {
            yield return new WaitForSeconds(2);
            Monkey.SetActive(true);
            Head.SetActive(true);
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }
}
