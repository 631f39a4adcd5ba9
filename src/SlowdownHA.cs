/*
 * Turns this object's collisions into quiz and penalty events, based on the other object's name or
 * tag. "Triger" and "Triger1" start a new question through GMHA.Start, set a flag on the monkey's
 * controller and slow time. "Bullet" only slows time, and "Col" and "Col1" charge GMHA.hit and
 * start blinking. A "dart"-tagged object calls wrongAns and starts blinking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class SlowdownHA : MonoBehaviour
{
    GameObject gm,tree;
    public GameObject Monkey;
    public GameObject Head;
    public TimeManager timeManager;
  
    public string temp;
    private bool isCollidedWithObj1;
    private bool isCollidedWithObj2;
    public void OnCollisionEnter(Collision collision)
    {      
        gm = GameObject.Find("_GM");
      
        // GMHA.Start draws new operands, restarts the timer and shows the question, so each
        // trigger hit yields one question; GMHA calls ResumeNormal as that question ends.
        if (collision.gameObject.name == "Triger")
        {
            isCollidedWithObj1 = true;
            gm.GetComponent<GMHA>().Start();
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().istrigger = true;
            timeManager.DoSlowmotion();
        }
        if (collision.gameObject.name == "Bullet")
        {
            isCollidedWithObj1 = true;
            timeManager.DoSlowmotion();
        }
        if(collision.gameObject.name == "Triger1")
        {
            isCollidedWithObj1 = true;
            gm.GetComponent<GMHA>().Start();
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
            gm.GetComponent<GMHA>().hit();
            
        }
        if (collision.gameObject.name == "Col1")
        {
            Debug.Log("collided tree");
            isCollidedWithObj2 = true;
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Hit();
            gm.GetComponent<GMHA>().hit();

        }
        // Compared by tag, unlike the name checks above, so any object with that tag counts.
        if (collision.gameObject.tag == "dart")
        {
            gm.GetComponent<GMHA>().wrongAns();
            StartCoroutine("DoBlinks");
            StartCoroutine("StopBlink");
            temp = collision.gameObject.tag; 
        }
    }
    /// <summary>
    /// Toggles Monkey and Head every 0.3 s until StopBlink, started alongside it, makes both
    /// visible after 2 s and stops both coroutines by name.
    /// </summary>
    IEnumerator DoBlinks()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.3f);
            Debug.Log("Toggled");
            if (Monkey.activeSelf )
            {
                Monkey.SetActive(false);
            }
            else
            {
                Monkey.SetActive(true);
            }
            if (Head.activeSelf )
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
            StopCoroutine("DoBlinks");
            StopCoroutine("StopBlink");
            Debug.Log("Stopped");
        }

    }
    
}
