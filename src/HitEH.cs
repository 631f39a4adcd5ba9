/*
 * Handles the player hitting an obstacle. A collision with an object named "Col" charges the hit
 * through GMEH.hit, plays the stumble animation and starts two coroutines. DoBlinks toggles Monkey
 * and Head every 0.3 seconds, and StopBlink ends both after two seconds with both objects visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitEH : MonoBehaviour
{
    public GameObject Monkey;
    public GameObject Head;

    GameObject gm;
    bool isCollidedWithObj1;
    bool isCollidedWithObj2;
    public void OnCollisionEnter(Collision collision)
    {
        gm = UnityEngine.GameObject.Find("_GM");
        if (collision.gameObject.name == "Col")
        {
            UnityEngine.Debug.Log("collided tree");
            gm.GetComponent<GMEH>().hit();
            isCollidedWithObj2 = true;
            StartCoroutine(nameof(DoBlinks));
            StartCoroutine(nameof(StopBlink));
            UnityEngine.GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Stumble();
        }


    }
    IEnumerator DoBlinks()
    {
        while (true)
        {
            yield return new WaitForSeconds(.3f);
            UnityEngine.Debug.Log("Toggled");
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
            // After two seconds both objects are forced active, whatever state the blink left them
            // in. Each coroutine is then stopped by the name it was started with, including this
            // one.
            yield return new WaitForSeconds(2f);
            Monkey.SetActive(true);
            Head.SetActive(true);
            StopCoroutine(nameof(DoBlinks));
            StopCoroutine(nameof(StopBlink));
            UnityEngine.Debug.Log("Stopped");


        }
    }



}
