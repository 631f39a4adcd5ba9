/*
 * Counts down a ten-second question timer and drives its text and slider. LoseTime subtracts
 * unscaled frame time, so changes to Time.timeScale do not slow it. Update shows the value; on
 * reaching zero it stops the coroutine, calls GMHH.Default once and refills timeLeft.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class TimerHH : MonoBehaviour
{

    public float timeLeft;
    public float totaltime;
    public Text countdownText;
    public Slider Timer1;
    public void Start()
    {
        totaltime = 10;
        timeLeft = totaltime;
        // Stopping first keeps a restart from running two LoseTime loops at once.
        StopCoroutine("LoseTime");
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }
    void Update()

    {
        countdownText.text =string.Empty+ timeLeft;
        if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
            countdownText.text = "Times Up!";
            GameObject.Find("_GM").GetComponent<GMHH>().Default();
            timeLeft = totaltime;

        }
        Timer1.value = CalculatedTime();
    }

    private float CalculatedTime()
    {
        
           // Fraction of time left for the slider: 2.5 of 10 gives 0.25.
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
    public void Addtime(float x)
    {
        timeLeft = timeLeft + x;
    }
    
}
