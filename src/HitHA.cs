/*
 * Charges a penalty for hitting obstacles. When this object collides with an object named "Col",
 * it calls GMHA.hit on "_GM", plays a stumble, and makes Monkey and Head blink for about two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class HitHA : MonoBehaviour
{
   
    GameObject gm;

    private bool isCollidedWithObj1;
    private bool isCollidedWithObj2;
    public GameObject Monkey;
    public GameObject Head;

    public void OnCollisionEnter(Collision collision)
    {
        gm = GameObject.Find("_GM");
        if (collision.gameObject.name == "Col")
        {
            Debug.Log("collided tree");

            gm.GetComponent<GMHA>().hit();
            isCollidedWithObj2 = true;
            // Both coroutines are started by name so that StopBlink can stop them by name.
            // DoBlinks toggles the objects every 0.3 s, and StopBlink ends the blinking after 2 s
            // with both objects visible.
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Stumble();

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
    public IEnumerator StopBlink()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
            Monkey.SetActive(true);
            Head.SetActive(true);
            // StopBlink also stops itself, so its loop body runs only once.
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }

}
