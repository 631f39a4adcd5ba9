/*
 * Handles the monkey hitting an object named "Col". It charges the hit through GMHE.hit, plays the
 * stumble animation and starts a blink that toggles Monkey and Head every 0.3 seconds. StopBlink
 * ends the blink after 2 seconds and leaves both objects visible.
 */
using System.Collections;
using System.Collections.Generic;   //Allows us to use Lists. 
using UnityEngine;
using UnityEngine.SceneManagement;

public class HitHE : MonoBehaviour
{
    private GameObject gm;
    public GameObject Monkey,Head;
    bool isCollidedWithObj1 = false;
    bool isCollidedWithObj2 = false;

    public void OnCollisionEnter(Collision collision)
    {
        gm = GameObject.Find("_GM");
        if (collision.gameObject.name == "Col")
        {
            Debug.Log("collided tree");
            gm.GetComponent<GMHE>().hit();
            isCollidedWithObj2 = true;
            // Both coroutines are started by name so StopBlink can stop them with
            // StopCoroutine(string).
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Stumble();

        }


    }

    IEnumerator DoBlinks()
    {
        for (; ; )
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

            if(Head.activeSelf)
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
    /// After 2 seconds it forces both objects active, so a blink never ends with them hidden, then
    /// stops DoBlinks and itself; the loop therefore does not repeat.
    /// </summary>
    public IEnumerator StopBlink()
    {
        for (; ; )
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
