/*
 * Counts down each question and reports expiry to GMHE.Default. Start, also reached through
 * ResetTime, restarts the LoseTime coroutine. Update refreshes the text and slider, and at zero
 * shows "Times Up!" and refills to ten seconds without restarting the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Question countdown: 10 seconds of real time, drained each frame.
/// </summary>
public class TimerHE : MonoBehaviour
{
    public float timeLeft;
    public float totaltime;
    public Text countdownText;
    public Slider Timer1;

    public void Start()
    {
        totaltime = 10;
        timeLeft = totaltime;
        // Stopping first keeps a repeated Start from running two LoseTime coroutines, which would
        // drain time twice as fast.
        StopCoroutine("LoseTime");
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }
    void Update()
    {
        countdownText.text = "" + timeLeft;
        if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
            countdownText.text = "Times Up!";
            GameObject.Find("_GM").GetComponent<GMHE>().Default();
            timeLeft = totaltime;
        }
        Timer1.value = CalculatedTime();
    }
    float CalculatedTime()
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
    public void Addtime(float x)
    {
        timeLeft = timeLeft + x;
    }
}
