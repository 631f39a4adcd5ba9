/*
 * Tracks a round's progress and its ending. Each frame it copies the score from GMEA on "_GM", and
 * experience and level from LevelSystem, onto texts and sliders, raises the unlock and level-up
 * notifications, and ends the round when a countdown runs out. retriesleft offers a paid revive
 * with a five-second countdown. Revive spends the money, gives back a life, resets the "monkey"
 * object and restarts its generator. costtorevive is set by retriesleft before Revive reads it,
 * and the countdown only moves while the LoseTime coroutine runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class ENDEA : MonoBehaviour
{
    /// <summary>
    /// Revives on offer. Each Revive takes one, and at zero retriesleft goes straight to END, so a
    /// round gets at most three revives.
    /// </summary>
    private int revivetries = 3;

    public GameObject Retrypanel;
    public float timeLeft;
    public float totaltime;

    public Slider Timer1;

    GameObject gm;

    Animation animations;
    public GameObject ui1;


    public GameObject notf;

    public Text tempText;

    
    public Text txtlvl;
    public Text txtExp;

    public int tempLevel;
    public int currentLevel;

    private bool levelup;
    private bool showUp;

    private bool timeoutl;

    private int t1, t2, t3;

    private int lastLevel;

    /// <summary>
    /// Price of the revive on offer, set by retriesleft before the panel opens and spent by Revive:
    /// with 3, 2 or 1 tries left it is 250, 500 or 1000.
    /// </summary>
    private int costtorevive;

    public float currentExp;
    public float maxExp;

    public float Level;

    public float currentScore;
    public float maxScore;

    public Text countdownText;
    public Text progText;

    public Slider EXP;
    public Slider Score;

    public Text Leveltext;
    [SerializeField] private Text factsText;

    [SerializeField] private Text costtoretry;
    [SerializeField] private Text retryleft;
    [SerializeField] private Button revivebutton;

    public void Start()
    {
        totaltime = 5;
        timeLeft = totaltime;
        timeoutl = false;

        lastLevel = LevelSystem.GetCurrentLevel();
    }

    // Update is called once per frame
    void Update()
    {
        gm = GameObject.Find("_GM");

        int score = gm.GetComponent<GMEA>().score;

        factsText.text = score.ToString();
        currentExp = LevelSystem.GetCurrentExp();
        maxExp = LevelSystem.GetMaxExp();

        currentScore = score;
        // The score goal is fixed at 300. Reaching it unlocks Elementary Hard once, because
        // UnlockEH makes GetEH positive after that.
        maxScore = 300;

        Level = LevelSystem.GetCurrentLevel();

        countdownText.text = ("" + currentExp + "/" + maxExp);
        progText.text = ("" + currentScore + "/" + maxScore);

        Leveltext.text = ("" + Level + "");

        EXP.value = CalculatedExp();
        Score.value = CalculatedScore();


        Timer1.value = CalculatedTime();

        if (score >= maxScore && UnlockSystem.GetEH() <= 0)
        {
            NotificationSystem.Notification(2);
            gm.GetComponent<GMEA>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMEA>().resultNow.text = NotificationSystem.GetMessege() + " Elementary Hard";
            gm.GetComponent<GMEA>().resultNow2.text = gm.GetComponent<GMEA>().resultNow.text;
            gm.GetComponent<GMEA>().Invoke("correct", 1f);
            UnlockSystem.UnlockEH(1);
        }

        if (LevelSystem.Levelup(1))
        {
            NotificationSystem.Notification(3);
            gm.GetComponent<GMEA>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMEA>().resultNow.text = NotificationSystem.GetMessege();
            gm.GetComponent<GMEA>().resultNow2.text = gm.GetComponent<GMEA>().resultNow.text;
            gm.GetComponent<GMEA>().Invoke("correct", 1f);
        }
        Debug.Log("sasasas" + timeLeft);
        // timeLeft only falls while LoseTime runs, or after SkipCountdown zeroes it, so until a
        // revive is offered it stays at the 5 set by Start. On timeout, timeLeft is refilled after
        // END so that, with the coroutine stopped, this branch does not fire again on the next
        // frame.
        if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
            Retrypanel.SetActive(false);
            timeoutl = true;
            this.END();
            timeLeft = totaltime;
        }
    }

    public void retry()
    {
        Time.timeScale = 1;
        GameObject.Find("_GM").GetComponent<MoneyHandlingEA>().SceneLoadSave();
        LoadingScreenManager.LoadScene(7);
    }

    public void main()
    {
        Time.timeScale = 1;
        GameObject.Find("_GM").GetComponent<MoneyHandlingEA>().SceneLoadSave();
        SceneManager.LoadScene("Mainmenu");
    }

    public void stop()
    {
    }

    public void go()
    {
        Time.timeScale = 1;
        notf.gameObject.SetActive(false);
    }

    float CalculatedExp()
    {
        // Percent of the way to the next level, used as the EXP slider's value: 30 of 120 gives
        // 25.
        return (currentExp / maxExp) * 100;
    }
    float CalculatedScore()
    {
        // Score against the fixed goal of 300, used as the Score slider's value: a score of 150
        // gives 50.
        return (currentScore / maxScore) * 100;
    }


    public void retriesleft()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Stop();
        // revivetries does not change inside these branches, so only one of them runs. With 2
        // tries left, the offer costs 500.
        if (revivetries == 3)
        {
            costtorevive = 250;
            ReviveSystem();
        }
        if (revivetries == 2)
        {
            costtorevive = 500;
            ReviveSystem();
        }
        if (revivetries == 1)
        {
            costtorevive = 1000;
            ReviveSystem();
        }
        if (revivetries == 0)
        {
            END();
        }
    }

    void ReviveSystem()
    {
        StartCountdown();
        Retrypanel.SetActive(true);
        costtoretry.text = "" + costtorevive;
        retryleft.text = "Revives left: " + revivetries.ToString() + ' ';
        // A player with 400 money facing the 500 offer gets a disabled revive button, so the
        // countdown runs out and the round ends.
        if (MoneySystem.GetMoney() >= costtorevive)
        {
            revivebutton.interactable = true;
        }
        else
        {
            revivebutton.interactable = false;
        }
    }
    public void Revive()
    {
        MoneySystem.BuyItem(costtorevive);
        GameObject.Find("_GM").GetComponent<GMEA>().life++;
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", false);
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", true);

        float x, z;
        x = GameObject.Find("monkey").transform.position.x;
        z = GameObject.Find("monkey").transform.position.z;


        GameObject.Find("monkey").transform.position = new Vector3(x, -9.71f, z);
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        revivetries--;
        // Calling Start again refills timeLeft to 5 and clears timeoutl before the countdown is
        // stopped, so Update does not take the timeout branch.
        Start();
        StopCoroutine("LoseTime");
        Retrypanel.SetActive(false);

        // After one second, reset ends the revive animation and reruns GMEA.Health while lives
        // remain.
        Invoke("reset", 1f);

    }

    void reset()
    {
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", false);
        // A death within the second has already gone through Health, so it is not run twice.
        if (GameObject.Find("_GM").GetComponent<GMEA>().life > 0) GameObject.Find("_GM").GetComponent<GMEA>().Health();
    }
    void StartCountdown()
    {
        totaltime = 5;
        timeLeft = totaltime;
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }

    float CalculatedTime()
    {
        // Fraction of the countdown left, shown on Timer1: 2.5 of 5 seconds gives 0.5.
        return timeLeft / totaltime;
    }

    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return null;
            // Unscaled time keeps the countdown falling even while Time.timeScale is 0.
            timeLeft -= Time.unscaledDeltaTime;
        }

    }

    void END()
    {
        if (timeoutl = true)
        {
            ui1.SetActive(!ui1.activeSelf);
            GameObject.Find("END").GetComponent<CanvasGroup>().interactable = true;
            GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
            animations = GameObject.Find("END").GetComponent<Animation>();
            animations.Play("Fadein");
            Debug.Log(t1);
        }
    }

    public void SkipCountdown()
    {
        // Zeroes timeLeft, so the next Update takes the timeout branch and ends the round at once.
        timeLeft = timeLeft - timeLeft;
    }
}
