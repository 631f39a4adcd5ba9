using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-question countdown from 10 seconds. At zero it calls GMEH.Default and refills to 10.
/// </summary>
public class TimerEH : MonoBehaviour
{
    
   public  float timeLeft;
    public float totaltime;
    public Text countdownText;
    public Slider Timer1;

public void Start()
{
        totaltime = 10;
        timeLeft = 10;
        StopCoroutine("LoseTime");
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
}
  
void Update()
    {
       countdownText.text = ("Time Left = " + timeLeft);
        if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
            countdownText.text = "Times Up!";
             GameObject.Find("_GM").GetComponent<GMEH>().Default();
             // The refill does not restart LoseTime; the countdown stays still until Start or
             // ResetTime runs.
             timeLeft = 10;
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
            // Waits about one frame per step and takes 0.04 each step, so the drain rate follows
            // the frame rate. WaitForSeconds uses scaled time, so slow motion slows the drain.
            yield return new WaitForSeconds( Time.deltaTime );
            timeLeft -= 0.04f;
        }
    }
    public void ResetTime()
    {
        Start();
    }

    public void Addtime(float x)
    {
        timeLeft = timeLeft + x;
    }
}
