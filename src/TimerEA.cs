/*
 * Counts a ten-second question timer down in unscaled time. Start, which ResetTime also calls,
 * refills timeLeft and restarts LoseTime; Update shows the value and, at zero, calls GMEA.Default
 * and refills it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimerEA : MonoBehaviour
{
    public float timeLeft;
    public float totaltime;

    public Text countdownText;

    public Slider Timer1;

    public void Start()
    {
        totaltime = 10;
        timeLeft = totaltime;
        // Stopping first keeps a second call from running two LoseTime loops that would count down
        // twice as fast.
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
            GameObject.Find("_GM").GetComponent<GMEA>().Default();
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
        timeLeft += x;
    }
}
