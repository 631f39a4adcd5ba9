/*
 * Reacts when this body hits an object named Col: it calls GMCH.hit, plays the monkey's Stumble
 * and blinks the Monkey and Head objects. DoBlinks toggles both every 0.3 seconds until StopBlink,
 * two seconds later, shows them again and stops both coroutines.
 */
using UnityEngine;

public class HitCH : MonoBehaviour
{
    private GameObject gm;
    public GameObject Monkey;
    public GameObject Head;
    private bool isCollidedWithObj1;
    private bool isCollidedWithObj2;
    public void OnCollisionEnter(Collision collision)
    {
        gm = GameObject.Find("_GM");
        if (collision.gameObject.name == "Col") // for trees
        {
            Debug.Log("collided tree");
            gm.GetComponent<GMCH>().hit();
            isCollidedWithObj2 = true;
            // Both coroutines are started by string because StopCoroutine with a string only stops
            // coroutines started that way.
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Stumble();
        }

    }
    System.Collections.IEnumerator DoBlinks()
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

    public System.Collections.IEnumerator StopBlink()
    {
        while (true)
        {
            yield return new WaitForSeconds(2.0f);
            Monkey.SetActive(true);
            Head.SetActive(true);
            // StopBlink stops itself too, so its loop ends after a single pass.
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }
}
