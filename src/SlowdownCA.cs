/*
 * Routes collisions by the other object's name or tag. Triger and Triger1 start a new quiz round
 * through GMCA.Start, set a flag on MonkeyAnimationController and slow time, while Bullet only
 * slows time. Col and Col1 play the hit animation, apply GMCA.hit and start the blink pair also
 * found in HitCA, and a dart-tagged object calls GMCA.wrongAns, which takes the life owed for a
 * wrong answer. DoBlinks toggles Monkey and Head every 0.3 seconds until StopBlink restores both
 * two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlowdownCA : MonoBehaviour
{
    GameObject gm, tree;

    public GameObject Monkey;
    public GameObject Head;

    public TimeManager timeManager;

    public string temp;

    bool isCollidedWithObj1 = false;
    bool isCollidedWithObj2 = false;

    public void OnCollisionEnter(Collision collision)
    {
        gm = GameObject.Find("_GM");
        
        

        // Names are matched exactly and case-sensitively; the checks are separate ifs, so the dart
        // tag check also runs for a named object.
        if (collision.gameObject.name == "Triger")
        {
            
            isCollidedWithObj1 = true;
            gm.GetComponent<GMCA>().Start();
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
            gm.GetComponent<GMCA>().Start();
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
            gm.GetComponent<GMCA>().hit();
        }

        if (collision.gameObject.name == "Col1")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;

            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMCA>().hit();
        }

        if(collision.gameObject.tag == "dart")
        {
            gm.GetComponent<GMCA>().wrongAns();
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
    /// Ends both coroutines by name after turning Monkey and Head back on, so neither is left
    /// hidden.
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
