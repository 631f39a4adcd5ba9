/*
 * Reacts to collisions with this object by the other object's name or tag. Trigger objects restart
 * the GMCE question and set a monkey animation flag before slow motion, and a bullet starts slow
 * motion alone. Tree colliders play the hit animation and report a hit to GMCE, and the dart tag
 * counts as a wrong answer. Hits and darts also start a two-second blink of Monkey and Head.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlowdownCE : MonoBehaviour
{
    GameObject gm;
    GameObject tree;
    public GameObject Monkey;
    public GameObject Head;
    public TimeManager timeManager;
    public string temp;
    private bool isCollidedWithObj1 = false;
    private bool isCollidedWithObj2 = false;

    public void OnCollisionEnter(Collision collision)
    {
        // The checks are separate ifs, so an object matching a name and the dart tag runs both
        // branches.
        gm = GameObject.Find("_GM");
        ///call monkey animation script to play the animation
        if (collision.gameObject.name == "Triger")
        {

            isCollidedWithObj1 = true;

            gm.GetComponent<GMCE>().Start();


            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().istrigger = true;

            timeManager.DoSlowmotion();
        }
        ///when monkey ahve run through then slow down
        if (collision.gameObject.name == "Bullet")
        {
            isCollidedWithObj1 = true;
            timeManager.DoSlowmotion();
        }

        if (collision.gameObject.name == "Triger1")
        {
            isCollidedWithObj1 = true;
            gm.GetComponent<GMCE>().Start();
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().isslide = true;
            timeManager.DoSlowmotion();
        }

        if (collision.gameObject.name == "Col")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;
            //get the animation from monkeyanimationcontroller   and then change the state in the unity animator to become hit

            StartCoroutine("DoBlinks");
            // Started with DoBlinks to end the blink after two seconds, and both are started by
            // name so StopCoroutine can stop them by name.
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMCE>().hit();

        }
        if (collision.gameObject.name == "Col1")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;

            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            //get the animation from monkeyanimationcontroller   and then change the state in the unity animator to become hit

            gm.GetComponent<GMCE>().hit();

        }

        if (collision.gameObject.tag == "dart")
        {
            gm.GetComponent<GMCE>().wrongAns();
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            temp = collision.gameObject.tag;
        }
    }


    IEnumerator DoBlinks()
    {
        while (true)
        {
            // Flips Monkey and Head every 0.3 seconds, each from its own current state.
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
            // Forces both back to active before stopping, so the blink ends with them visible.
            Monkey.SetActive(true);
            Head.SetActive(true);
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }
}
