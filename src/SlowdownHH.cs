/*
 * Routes the player's collisions by the other object's name or tag. Triger and Triger1 start a new
 * question through GMHH.Start, set the monkey's istrigger or isslide flag and enter slow motion,
 * while Bullet only slows time. Col and Col1 play the hit animation, charge GMHH.hit and start the
 * two-second blink; a dart-tagged object calls wrongAns and blinks too. The checks are separate
 * ifs, so an object that matches both a name and the dart tag runs both branches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlowdownHH : MonoBehaviour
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
            // Restarting GMHH draws new operands, restarts the timer and shows the next question.
            gm.GetComponent<GMHH>().Start();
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
            gm.GetComponent<GMHH>().Start();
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
            gm.GetComponent<GMHH>().hit();
        }
        if (collision.gameObject.name == "Col1")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMHH>().hit();
        }
        if (collision.gameObject.tag == "dart")
        {
            gm.GetComponent<GMHH>().wrongAns();
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            temp = collision.gameObject.tag;
        }
    }

    /// <summary>
    /// Toggles Monkey and Head every 0.3 seconds in an endless loop; StopBlink ends it after two
    /// seconds and reactivates both, so neither stays hidden.
    /// </summary>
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
