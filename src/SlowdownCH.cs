/*
 * Handles this body's collisions by the other object's name or tag. Triger and Triger1 restart
 * GMCH through Start, set the monkey's istrigger or isslide flag and begin slow motion, while
 * Bullet only begins slow motion. Col and Col1 play Hit, call GMCH.hit and blink the Monkey and
 * Head objects. A dart tag counts as a wrong answer through wrongAns and also blinks. Each test is
 * a separate if rather than an else chain.
 */
using UnityEngine;

public class SlowdownCH : MonoBehaviour
{
    private GameObject gm;
    private GameObject tree;
    public GameObject Monkey;
    public GameObject Head;
    public TimeManager timeManager;
    public string temp;
    private bool isCollidedWithObj1;
    private bool isCollidedWithObj2;

    public void OnCollisionEnter(Collision collision)
    {
        gm = GameObject.Find("_GM");
        if (collision.gameObject.name == "Triger") //if triger, slow motion camera
        {
            isCollidedWithObj1 = true;
            // Calling Start rerolls the operands, loads a new question and resets the baselines
            // that Default compares against.
            gm.GetComponent<GMCH>().Start();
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
            gm.GetComponent<GMCH>().Start();
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().isslide = true;
            timeManager.DoSlowmotion();
        }
        if (collision.gameObject.name == "Col") // for trees
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMCH>().hit();
        }
        if (collision.gameObject.name == "Col1") // for trees
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMCH>().hit();
        }
        if (collision.gameObject.tag == "dart")
        {
            gm.GetComponent<GMCH>().wrongAns();
            // Uses the same blink pair as the tree branches: DoBlinks toggles both objects every
            // 0.3 seconds, and StopBlink ends both coroutines after 2 seconds.
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            temp = collision.gameObject.tag;
        }
    }
    /// <summary>
    /// Runs until StopBlink stops it by name. The name must match the string passed to
    /// StartCoroutine.
    /// </summary>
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
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }
    }

}
