/*
 * Counts down a 10-second answer window in real time and shows the seconds left as text and as a
 * slider fraction. GMHA.Start restarts it for each question. When time runs out it calls
 * GMHA.Default once and then holds at full time until restarted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class TimerHA : MonoBehaviour
{
    public float timeLeft;
    public float totaltime;
    public Text countdownText;
    public Slider Timer1;
    public void Start()
    {
        totaltime = 10;
        timeLeft = totaltime;
        // Stopping the coroutine first leaves only one LoseTime running; two would drain the time
        // twice as fast.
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
            countdownText.text = ("Times Up!");
            GameObject.Find("_GM").GetComponent<GMHA>().Default();
            timeLeft = totaltime;
        }
        Timer1.value = CalculatedTime() ;
    }
    float CalculatedTime()
    {
        // For example, 2.5 s left of 10 gives 0.25.
        return timeLeft / totaltime;
    }

    /// <summary>
    /// Subtracts each frame's real time, so the countdown lasts 10 seconds whatever the frame rate.
    /// </summary>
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
