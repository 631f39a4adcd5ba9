/*
 * Runs the ten-second question countdown: Start restarts a coroutine that drains timeLeft in
 * unscaled time, and Update shows it and, at zero, calls GMCE.Default and refills it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerCE : MonoBehaviour
{
    public float timeLeft;
    public float totaltime;
    public Text countdownText;
    public Slider Timer1;
    // Start is called before the first frame update
    public void Start()
    {
        totaltime = 10;
        timeLeft = totaltime;
        // Stopping first keeps ResetTime from leaving two LoseTime coroutines draining the time
        // together.
        StopCoroutine("LoseTime");
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }

    // Update is called once per frame
    void Update()
    {
        countdownText.text = ("" + timeLeft);
        if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
            countdownText.text = "Times Up!";
            GameObject.Find("_GM").GetComponent<GMCE>().Default();
            // LoseTime stays stopped, so the refilled time holds still until Start or ResetTime
            // runs again.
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
    public void Addtime(float x)
    {
        timeLeft = timeLeft + x;
    }
}
