/*
 * Makes GOAL visible and flashes flashing_Label on and off every 0.4 seconds; after 4 seconds it
 * hides both and stops the flashing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Blink : MonoBehaviour
{
    public GameObject flashing_Label;
    public GameObject GOAL;


    private float timer;
    public float interval; //time between every blink in seconds 

    public TutorialController tutor1;
  
    public Button btw;




    void Start()
    {
        GOAL.SetActive(true);
        // Started by name so that Blink2 can stop it with StopCoroutine("Blink1"); the string form
        // only stops coroutines started by name.
        StartCoroutine("Blink1");
        StartCoroutine("Blink2");
        
    }






  public IEnumerator Blink1()
    {
        while (true)
        {


            yield return new WaitForSeconds(.4f);
            if (flashing_Label.activeSelf == true)
            {
                flashing_Label.SetActive(false);
            }
            else
            {
                flashing_Label.SetActive(true);
            }
        }
    }
    public IEnumerator Blink2()
    {
        while (true)
        {


            // The loop repeats, so every 4 seconds the label and GOAL are hidden again.
            yield return new WaitForSeconds(4);
            flashing_Label.SetActive(false);
            GOAL.SetActive(false);
            StopCoroutine("Blink1");
      

        }
    }



}
