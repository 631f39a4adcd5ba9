/*
 * Handles the monkey running into an object named "Col": it charges GMHH.hit, plays Stumble and
 * makes Monkey and Head blink for about two seconds. DoBlinks toggles both objects every 0.3
 * seconds until StopBlink, after its two-second wait, reactivates them and stops both coroutines
 * by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HitHH : MonoBehaviour {
	private GameObject gm;
	public GameObject Monkey;
    public GameObject Head;
    private bool isCollidedWithObj1 = false;
    private bool isCollidedWithObj2 = false;

	public void OnCollisionEnter (Collision collision) {
		gm = GameObject.Find ("_GM");

		if(collision.gameObject.name == "Col")
		{
			Debug.Log("collided tree");
			gm.GetComponent<GMHH> ().hit ();
            isCollidedWithObj2 = true;
			// Both coroutines are started by string, which is what lets StopCoroutine with the
			// same string end them.
			StartCoroutine("DoBlinks");
			StartCoroutine("StopBlink");
			GameObject.Find("monkey").GetComponent<MonkeyAnimationController>().Stumble();
		}

	}

	IEnumerator DoBlinks(){
		while (true) {
			yield return new WaitForSeconds (0.3f);
			Debug.Log ("Toggled");
			if (Monkey.activeSelf) {
				Monkey.SetActive (false);
			} else {
				Monkey.SetActive (true);
			}
			if (Head.activeSelf) {
				Head.SetActive (false);
			} else {
				Head.SetActive (true);
			}
		}
	}

	public IEnumerator StopBlink(){
		while (true) {
			yield return new WaitForSeconds (2);
			Monkey.SetActive (true);
			Head.SetActive (true);
			StopCoroutine ("DoBlinks");
			StopCoroutine ("StopBlink");
			Debug.Log ("Stopped");
		}

	}
		
}
