/*
 * Reacts to this object colliding with one named Col: GMCA.hit takes the coin or life penalty, the
 * monkey stumbles, and two coroutines make the Monkey and Head objects blink. DoBlinks toggles
 * both every 0.3 seconds until StopBlink, two seconds later, turns both back on and stops both
 * coroutines by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HitCA : MonoBehaviour
{
    GameObject gm;

    public GameObject Monkey;
    public GameObject Head;

    bool isCollidedWithObj1 = false;
    bool isCollidedWithObj2 = false;

    public void OnCollisionEnter(Collision collision)
    {
        gm = GameObject.Find("_GM");

     

        if (collision.gameObject.name == "Col")
        {
            Debug.Log("collided tree");
            gm.GetComponent<GMCA>().hit();

            isCollidedWithObj2 = true;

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

    /// <summary>
    /// Stopping by name works because both coroutines were started with the string overload; about
    /// six toggles happen before this runs.
    /// </summary>
    public IEnumerator StopBlink()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
            Monkey.SetActive(true);
            Head.SetActive(true);
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }
}
