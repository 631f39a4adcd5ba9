/*
 * Ten-second countdown for GMEH. A coroutine lowers timeLeft by unscaled frame time, and Update
 * shows it as text and as a slider from 0 to 1. At zero, Update calls GMEH.Default and refills the
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerEH : MonoBehaviour
{
    
   public  float timeLeft;
    public float totaltime;
    public Text countdownText;
    public Slider Timer1;

public void Start()
{
        totaltime = 10;
        timeLeft = totaltime;
        // Stopping before starting keeps repeated ResetTime calls from stacking countdowns.
        StopCoroutine("LoseTime");
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
}
  
void Update()
    {
       countdownText.text = ("Time Left = " + timeLeft);
        if (timeLeft <= 0)
        {
            // The refill below does not restart LoseTime, so the count stays at 10 until
            // ResetTime.
            StopCoroutine("LoseTime");
            countdownText.text = "Times Up!";
             GameObject.Find("_GM").GetComponent<GMEH>().Default();
             timeLeft = totaltime;
        }

        Timer1.value = CalculatedTime();
    }
    
    private float CalculatedTime()
    {
        return timeLeft / totaltime;
    }
    
    
    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return null;
            timeLeft -= Time.unscaledDeltaTime;
        }
    }
    public void ResetTime()
    {
        Start();
    }

    /// <summary>
    /// No upper limit is applied here; MoneyHandlingEH passes 10 minus the time left, which brings
    /// the total to 10.
    /// </summary>
    public void Addtime(float x)
    {
        timeLeft = timeLeft + x;
    }
}
