/*
 * Runs the end-of-run screen and the paid revive offer for a round kept by the GMCH component on
 * "_GM". Update polls GMCH's score and the LevelSystem each frame. It refreshes the labels and
 * sliders and posts a completion or level-up result through GMCH. retriesleft stops the monkey's
 * object generator, then either opens the revive panel with a five-second countdown or goes
 * straight to END. Revive pays, restores a life and the monkey, and hides the panel, while a
 * countdown that runs out leads to END.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ENDCH : MonoBehaviour

{
    public GameObject ui1, notf;
    private GameObject gm;
    Animation animations;
    public Text tempText;
    public Text txtlvl;
    public Text txtExp;
    public int tempLevel;
    public int currentLevel;
    private bool levelup;
    private bool showUp;
    private int t1, t2, t3;
    private int costtorevive;
    public GameObject Retrypanel;
    public float timeLeft;
    public float totaltime;
    public Slider Timer1;
    private bool timeoutl = false;

    public float currentExp, maxExp, Level;
    public float currentScore, maxScore;

    public Text countdownText, progText;



    public Slider EXP, Score;
    public Text Leveltext;
    [SerializeField]
    private Text factsText, costtoretry, retryleft;

    [SerializeField]
    private Button revivebutton;

    /// <summary>
    /// Revives still on offer; Revive lowers it by one, and retriesleft prices the next revive from
    /// it.
    /// </summary>
    private int revivetries = 3;

    /// <summary>
    /// Only resets the countdown values and starts no coroutine, so timeLeft stays at 5 until
    /// StartCountdown starts LoseTime; Revive calls this to reset them again.
    /// </summary>
    public void Start()
    {

        totaltime = 5;
        timeLeft = totaltime;
        timeoutl = false;

    }


    void Update()
    {
        gm = GameObject.Find("_GM");

        int score = gm.GetComponent<GMCH>().score;
        factsText.text = score.ToString();

        currentExp = LevelSystem.GetCurrentExp();
        maxExp = LevelSystem.GetMaxExp();
        currentScore = score;
        // The target is fixed at 300 and is also the completion threshold below, so 150 points
        // shows "150/300" and sets the Score slider to 50.
        maxScore = 300f;
        Level = LevelSystem.GetCurrentLevel();

        countdownText.text = ("" + currentExp + "/" + maxExp);
        progText.text = ("" + currentScore + "/" + maxScore);
        Leveltext.text = ("" + Level + "");
        // EXP and Score receive percentages from 0 to 100 while Timer1 receives a fraction from 0
        // to 1, so the sliders need matching ranges.
        EXP.value = CalculatedExp();

        Score.value = CalculatedScore();

        Timer1.value = CalculatedTime();

        // Shown only while UnlockSystem.GetEnd() is zero or less, and the branch itself calls
        // UnlockEnd(1).
        if (score >= maxScore && UnlockSystem.GetEnd() <= 0)
        {
            NotificationSystem.Notification(2);
            gm.GetComponent<GMCH>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMCH>().resultNow.text = " You have completed the game";
            gm.GetComponent<GMCH>().resultNow2.text = gm.GetComponent<GMCH>().resultNow.text;
            gm.GetComponent<GMCH>().Invoke("correct", 1f);

            UnlockSystem.UnlockEnd(1);
        }

        // Levelup(1) is called every frame, and whenever it returns true its notification message
        // is copied into both result texts.
        if (LevelSystem.Levelup(1))
        {
            NotificationSystem.Notification(3);
            gm.GetComponent<GMCH>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMCH>().resultNow.text = NotificationSystem.GetMessege();
            gm.GetComponent<GMCH>().resultNow2.text = gm.GetComponent<GMCH>().resultNow.text;
            gm.GetComponent<GMCH>().Invoke("correct", 1f);

        }

        Debug.Log("sasasas" + timeLeft);
        // Refilling timeLeft after END keeps this branch from firing again next frame, since the
        // stopped coroutine no longer lowers it.
        if (timeLeft <= 0)
        {
            StopCoroutine("LoseTime");
            Retrypanel.SetActive(false);
            timeoutl = true;
            END();
            timeLeft = totaltime;

        }

    }

    /// <summary>
    /// Restores normal time and saves power-up usage through MoneyHandlingCH before scene 7 loads.
    /// </summary>
    public void retry()
    {
        Time.timeScale = 1f;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCH>().SceneLoadSave();

        LoadingScreenManager.LoadScene(7);
    }

    public void main()
    {
        Time.timeScale = 1f;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCH>().SceneLoadSave();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Mainmenu");
    }
    public void stop()
    {

    }

    public void go()
    {
        Time.timeScale = 1f;
        notf.gameObject.SetActive(false);
    }

    private float CalculatedExp()
    {
        // Example: 30 of 120 experience gives 25; a maxExp of 0 gives a non-finite float, not an
        // exception.
        return currentExp / maxExp * 100;
    }

    private float CalculatedScore()
    {
        return (currentScore / maxScore) * 100;
    }

    public void retriesleft()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Stop();
        // Cost is 250 with three revives left, 500 with two and 1000 with one; at zero no panel
        // opens and END runs instead.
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
        costtoretry.text = costtorevive.ToString();
        retryleft.text = "Revives left: " + revivetries.ToString() + " ";
        // The button is enabled only when the balance covers the cost, so 400 money against the
        // 500 second revive leaves it disabled.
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
        GameObject.Find("_GM").GetComponent<GMCH>().life = GameObject.Find("_GM").GetComponent<GMCH>().life + 1;
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", false); //change back to normal
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", true); //change lose to lose revie
        float x, z;
        x = GameObject.Find("monkey").transform.position.x;
        z = GameObject.Find("monkey").transform.position.z;
        // Keeps the monkey's x and z and puts only its height back at -9.71.
        GameObject.Find("monkey").transform.position = new Vector3(x, -9.71f, z);
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // Lowered after paying, so the next retriesleft asks the higher price.
        revivetries = revivetries - 1;
        Start();
        StopCoroutine("LoseTime");
        Retrypanel.SetActive(false);
        Invoke("reset", 1f);


    }

    void reset()
    {
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", false);
        // A death within the second has already gone through Health, so it is not run twice.
        if (GameObject.Find("_GM").GetComponent<GMCH>().life > 0) GameObject.Find("_GM").GetComponent<GMCH>().Health();
    }

    void StartCountdown()
    {
        totaltime = 5;
        timeLeft = totaltime;
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }

    private float CalculatedTime()
    {
        return timeLeft / totaltime;
    }

    /// <summary>
    /// Uses unscaled time, so the countdown keeps running while Time.timeScale is 0.
    /// </summary>
    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return null;
            timeLeft -= Time.unscaledDeltaTime;
        }
    }

    void END()
    {
        if (timeoutl = true)
        {
            // Flips ui1 instead of setting it, so a second END call hides it again.
            ui1.SetActive(!ui1.activeSelf);
            GameObject.Find("END").GetComponent<CanvasGroup>().interactable = true;
            GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
            animations = GameObject.Find("END").GetComponent<Animation>();
            animations.Play("Fadein");

            Debug.Log(t1);
        }
        if (UnlockSystem.GetEnd() >= 1)
        {
            // With the ending unlocked, the "Endscene" preference is saved as 1 and scene 14
            // loads.
            PlayerPrefs.SetInt("Endscene", 1);
            PlayerPrefs.Save();
            LoadingScreenManager.LoadScene(14);
        }

    }

    public void SkipCountdown()
    {
        // Leaves timeLeft at 0, so the next Update treats the countdown as expired and calls END.
        timeLeft = timeLeft - timeLeft;
    }

    public void endingscene()
    {
    }
}
