/*
 * Runs a coroutine that subtracts unscaled frame time and shows the time left both as text and as
 * a slider from 0 to 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ten-second countdown for GMEE. At zero it calls Default once and refills to 10.
/// </summary>
public class Timer : MonoBehaviour
{
   public  float timeLeft;
    public float totaltime;
    public Text countdownText;
    public Slider Timer1;

public void Start()
{
        totaltime = 10;
        timeLeft = totaltime;
        // Stopping before starting keeps repeated ResetTime calls from running two countdowns at
        // once.
        StopCoroutine("LoseTime");
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
}
  
void Update()
    {
       countdownText.text = ("Time Left = " + timeLeft);
        if (timeLeft <= 0)
        {
            // LoseTime is not restarted here, so the timer holds at 10 until ResetTime or Start
            // runs again.
            StopCoroutine("LoseTime");
            countdownText.text = "Times Up!";
            GameObject.Find("_GM").GetComponent<GMEE>().Default();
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
}
