/*
 * On hitting an object named Col, charges the obstacle through GMEE.hit, plays Stumble and makes
 * Monkey and Head blink for two seconds. DoBlinks flips both every 0.3 s; StopBlink waits two
 * seconds, shows both and stops the two coroutines by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitEE : MonoBehaviour
{
    private GameObject gm;
    public GameObject Monkey;
	public GameObject Head;

    private bool isCollidedWithObj1 = false;
    private bool isCollidedWithObj2 = false;

    public void OnCollisionEnter(Collision collision)
    {
        
        gm = GameObject.Find("_GM");
        if (collision.gameObject.name == "Col")
            {
                Debug.Log("collided tree");
                gm.GetComponent<GMEE>().hit();
                isCollidedWithObj2 = true;
                // Started by name so StopBlink can stop them with the string form of
                // StopCoroutine.
                StartCoroutine("DoBlinks");
				StartCoroutine("StopBlink");
				GameObject.Find("monkey").GetComponent <MonkeyAnimationController>().Stumble();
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
			yield return new WaitForSeconds(2);
			// Forced on so the blink ends visible whichever phase it stopped in.
			Monkey.SetActive(true);
			Head.SetActive(true);
			StopCoroutine("DoBlinks");
			StopCoroutine("StopBlink");
			Debug.Log("Stopped");
		}
	}
}
