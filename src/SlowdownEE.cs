/*
 * Reacts to the monkey's collisions by object name or tag. Triger and Triger1 restart GMEE for a
 * new question, set the monkey's istrigger or isslide flag and start slow motion; Bullet only
 * slows time; Col and Col1 play Hit, charge GMEE.hit and start the two-second blink; a dart tag
 * calls wrongAns and blinks. The blink coroutines work as in HitEE.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlowdownEE : MonoBehaviour
{
    private GameObject gm;
    private GameObject tree;
    public GameObject Monkey;
	public GameObject Head;
    private bool isCollidedWithObj1 = false;
    private bool isCollidedWithObj2 = false;
    public TimeManager timeManager;
    public string temp;
   

    
    /// <summary>
    /// The checks are separate ifs, so an object matching a name and the dart tag runs both
    /// branches.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        
        gm = GameObject.Find("_GM");
        if (collision.gameObject.name == "Triger")
            {
                isCollidedWithObj1 = true;
                // Start re-rolls the operands, takes new baselines for Default, restarts the timer
                // and shows the next question.
                gm.GetComponent<GMEE>().Start();
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().istrigger = true;
                // Lasts until GMEE calls ResumeNormal on an answer, a skip or a charged timeout.
                timeManager.DoSlowmotion();

            }
        if (collision.gameObject.name == "Bullet") {
         isCollidedWithObj1 = true;
         timeManager.DoSlowmotion();
        }

        if (collision.gameObject.name == "Triger1")
            {
                isCollidedWithObj1 = true;
                gm.GetComponent<GMEE>().Start();
                GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().isslide = true;
                timeManager.DoSlowmotion();
            }
        if (collision.gameObject.name == "Col")
            {
                Debug.Log("collided tree");
                isCollidedWithObj2 = true;
                StartCoroutine("DoBlinks");
				StartCoroutine("StopBlink");
                GameObject.Find("monkey").GetComponent <MonkeyAnimationController>().Hit();
                gm.GetComponent<GMEE>().hit();
                
            }
        if (collision.gameObject.name == "Col1")
            {
                Debug.Log("collided tree");
                isCollidedWithObj2 = true;
                StartCoroutine("DoBlinks");
				StartCoroutine("StopBlink");
                GameObject.Find("monkey").GetComponent <MonkeyAnimationController>().Hit();
                gm.GetComponent<GMEE>().hit();
            }
            if(collision.gameObject.tag == "dart")
            {
                // This is where a wrong answer costs its life, after Ch1–Ch3 set testWrong.
                gm.GetComponent<GMEE>().wrongAns();
                StartCoroutine("DoBlinks");
				StartCoroutine("StopBlink");
                temp = collision.gameObject.tag;
            }
        
    }

    private IEnumerator DoBlinks()
    {
        while(true)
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
		while(true)
		{
			// Restores visibility after two seconds, then stops both coroutines, itself included.
			yield return new WaitForSeconds(2);
			Monkey.SetActive(true);
			Head.SetActive(true);
			StopCoroutine("DoBlinks");
			StopCoroutine("StopBlink");
			Debug.Log("Stopped");
		}
	}
}
