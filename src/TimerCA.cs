/*
 * Runs a ten-second question timer in unscaled time and shows it as text and as a 0 to 1 slider.
 * When it reaches zero, Update shows "Times Up!", calls GMCA.Default on _GM and refills timeLeft.
 * ResetTime restarts the timer through Start, and Addtime adds time to what is left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerCA : MonoBehaviour
{
    public float timeLeft;
    public float totaltime;
    public Text countdownText;
    public Slider Timer1;
    

    // Start is called before the first frame update
    public void Start()
    {
        totaltime = 10f;
        timeLeft = totaltime;
        // Stopping first keeps a restart from running two LoseTime loops, which would drain the
        // time twice as fast.
        StopCoroutine("LoseTime");
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }

    // Update is called once per frame
    void Update()
    {
        
            countdownText.text = "" + timeLeft;
            
        
        if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
            countdownText.text = "Times Up!";
            GameObject.Find("_GM").GetComponent<GMCA>().Default();
            // LoseTime is already stopped, so the refilled time stays put until ResetTime starts
            // the countdown again.
            timeLeft = totaltime;
        }
        Timer1.value = CalculatedTime();

    }



    private float CalculatedTime()
    {
        return (timeLeft / totaltime);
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
        timeLeft += x;
    }
}
