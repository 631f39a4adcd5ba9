/*
 * Counts a ten-second answer window in real time and shows it as text and a 0..1 slider. When it
 * runs out, Update stops the countdown, calls GMEE.Default and refills the time; counting resumes
 * only when Start runs again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerEE : MonoBehaviour
{
    public float timeLeft;
    public float totaltime;

    public Text countdownText;
    public Slider Timer1;
    public void Start() {
        totaltime = 10;
        timeLeft = totaltime;
        // Stopping first keeps a restart from running two drains at once.
        StopCoroutine("LoseTime");
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }
    void Update()
    {
        countdownText.text = ("" + timeLeft);
    if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
                countdownText.text = "Times Up!";
                GameObject.Find("_GM").GetComponent<GMEE>().Default();
                timeLeft = totaltime;
        }
        Timer1.value = CalculatedTime();
    }

    float CalculatedTime() {
        return timeLeft/totaltime;
    }
    IEnumerator LoseTime() {
        while(true) {
            yield return null;
            // Unscaled time keeps slow motion from stretching the window.
            timeLeft = timeLeft - Time.unscaledDeltaTime; 
        }
    }

    public void ResetTime() {
        Start();
    }

    public void Addtime(float x) {
        timeLeft = timeLeft + x;
    }
}
