/*
 * Runs the end-of-round side of the quiz. Each frame it reads the score from the GMEH component on
 * "_GM" and experience and level from LevelSystem, writes them into the texts and sliders, and
 * raises notifications for the score target and for level-ups. When GMEH.Health reports no lives
 * left, retriesleft offers a paid revive behind a five-second countdown driven by the LoseTime
 * coroutine. Revive spends the money, restores one life and stops the countdown, while running out
 * of time or out of revives opens the END screen. The countdown fields timeLeft and totaltime are
 * shared by Start, StartCountdown, Update and SkipCountdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ENDEH : MonoBehaviour
{
    [UnityEngine.SerializeField]
    Text factsText;
    [UnityEngine.SerializeField]
    Text costtoretry;
    [UnityEngine.SerializeField]
    Text retryleft;
    public GameObject Retrypanel;
    public float timeLeft;
    public float totaltime;
    public Slider Timer1;

    GameObject gm;
    /// <summary>
    /// Revives still available. retriesleft maps 3, 2 and 1 to costs of 250, 500 and 1000, and 0
    /// goes straight to END. Only Revive lowers it.
    /// </summary>
    private int revivetries = 3;
    private int costtorevive;
    private Animation animations;
    public GameObject ui1;
    public GameObject notf;
    public Text tempText;
    public Text txtlvl;
    public Text txtExp;
    public int tempLevel;
    public int currentLevel;
    private bool levelup;
    private bool showUp;
    private int t1, t2, t3;

    [UnityEngine.SerializeField]
    private Button revivebutton;

    private bool timeoutl;

    public Text countdownText;
    public Text progText;
    public Slider EXP;
    public Slider Score;
    public Text Leveltext;

    public float currentExp;
    public float maxExp;
    public float Level;

    public float currentScore;
    public float maxScore;
    // Use this for initialization
    public void Start()
    {
        // Resets the countdown to full without starting LoseTime, so timeLeft stays at 5 and the
        // timeout check in Update cannot fire until StartCountdown runs or SkipCountdown zeroes
        // it. Revive calls this again after each revive.
        totaltime = 5;
        timeLeft = totaltime;
        timeoutl = false;

    }

    // Update is called once per frame
    void Update()
    {
        // _GM is looked up every frame, and the score is read from it rather than stored here.
        gm = GameObject.Find("_GM");
        int score = gm.GetComponent<GMEH>().score;
        factsText.text = "" + score;
        currentExp = LevelSystem.GetCurrentExp();
        maxExp = LevelSystem.GetMaxExp();
        currentScore = score;
        // The score target is fixed at 300, so a score of 120 shows as 120/300 and puts the Score
        // slider at 40.
        maxScore = 300;
        Level = LevelSystem.GetCurrentLevel();
        countdownText.text = "" + currentExp + "/" + maxExp;
        progText.text = "" + currentScore + "/" + maxScore;
        Leveltext.text = "" + Level + "";
        EXP.value = CalculatedExp();
        Score.value = CalculatedScore();
        Timer1.value = CalculatedTime();

        // Fires when the score reaches the target while UnlockSystem.GetHE() is still 0 or below.
        // The popup is raised through GMEH's animator, and GMEH.correct is scheduled one second
        // later to lower it again.
        if (score >= maxScore && UnlockSystem.GetHE() <= 0)
        {
            NotificationSystem.Notification(2);
            gm.GetComponent<GMEH>().Anim2.GetComponent<Animator>().SetInteger("res", 1);

            gm.GetComponent<GMEH>().resultNow.text = NotificationSystem.GetMessege() + " HighSchool Level";

            gm.GetComponent<GMEH>().resultNow2.text = gm.GetComponent<GMEH>().resultNow.text;
            gm.GetComponent<GMEH>().Invoke("correct", 1f);
            UnlockSystem.UnlockHE(1);
        }

        if (LevelSystem.Levelup(1))
        {

            NotificationSystem.Notification(3);
            gm.GetComponent<GMEH>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMEH>().resultNow.text = NotificationSystem.GetMessege();

            gm.GetComponent<GMEH>().resultNow2.text = gm.GetComponent<GMEH>().resultNow.text;
            gm.GetComponent<GMEH>().Invoke("correct", 1f);
        }

        Debug.Log("sasasas" + timeLeft);

        // Time ran out on the revive panel, or SkipCountdown zeroed it. The coroutine is stopped
        // by the same name it was started with, the panel is hidden and END opens. timeLeft is put
        // back to totaltime, so this branch runs once rather than on every frame.
        if (timeLeft <= 0)
        {
            StopCoroutine(nameof(LoseTime));
            Retrypanel.SetActive(false);
            timeoutl = true;
            END();
            timeLeft = totaltime;
        }

    }
    /// <summary>
    /// timeScale is restored to 1 and money is saved before the scene change.
    /// </summary>
    public void retry()
    {
        Time.timeScale = 1;
        GameObject.Find("_GM").GetComponent<MoneyHandlingEH>().SceneLoadSave();
        LoadingScreenManager.LoadScene(7);

    }
    public void main()
    {
        Time.timeScale = 1;
        GameObject.Find("_GM").GetComponent<MoneyHandlingEH>().SceneLoadSave();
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
        // Gives a percentage from 0 to 100, so 50 of 200 exp gives 25. A maxExp of 0 gives float
        // infinity or NaN, not an exception.
        return currentExp / maxExp * 100f;
    }

    float CalculatedScore()
    {
        return currentScore / maxScore * 100f;

    }
    public void retriesleft()
    {
        // Stops the obstacle spawner before offering a revive. The cost checks are separate ifs,
        // but none of them changes revivetries, so at most one runs.
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Stop();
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

    /// <summary>
    /// Starts the countdown, shows the cost and the revives left, and enables the revive button
    /// only when money covers the cost. For example, 300 coins pays for the first revive at 250 but
    /// not the second at 500.
    /// </summary>
    private void ReviveSystem()
    {
        StartCountdown();
        Retrypanel.SetActive(true);

        costtoretry.text = costtorevive.ToString();
        retryleft.text = "Revives left: " + revivetries.ToString() + " ";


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
        // Adding one lifts life from 0 to 1, so the delayed Health call in reset sees life above
        // 0.
        GameObject.Find("_GM").GetComponent<GMEH>().life = GameObject.Find("_GM").GetComponent<GMEH>().life + 1;
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", false);
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", true);
        float x, z;
        x = GameObject.Find("monkey").transform.position.x;
        z = GameObject.Find("monkey").transform.position.z;
        GameObject.Find("monkey").transform.position = new Vector3(x, -9.71f, z);
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // Lowered after payment, so the next death offers the next, higher cost.
        revivetries = revivetries - 1;
        // Start refills timeLeft before the coroutine is stopped, so Update does not see a timeout
        // afterwards.
        Start();
        StopCoroutine(nameof(LoseTime));
        Retrypanel.SetActive(false);
        // One second later, reset clears the revive animation flag and lets Health redraw the life
        // display for the restored life.
        Invoke("reset", 1f);


    }

    void reset()
    {
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", false);
        // A death within the second has already gone through Health, so it is not run twice.
        if (GameObject.Find("_GM").GetComponent<GMEH>().life > 0) GameObject.Find("_GM").GetComponent<GMEH>().Health();


    }

    void StartCountdown()
    {
        totaltime = 5;
        timeLeft = totaltime;
        StartCoroutine(nameof(LoseTime));

        Timer1.value = CalculatedTime();


    }
    float CalculatedTime()
    {
        // Gives a fraction from 0 to 1, unlike the two percentage helpers, so 2.5 of 5 seconds
        // gives 0.5.
        return timeLeft / totaltime;
    }

    /// <summary>
    /// Uses unscaled delta time, so the countdown keeps running while Time.timeScale is 0. It runs
    /// until stopped by name in Update or Revive.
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


            // ui1 is toggled rather than set, then the END canvas is made interactable and the
            // question panel is locked.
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

        // Zeroes timeLeft so the next Update takes the timeout path.
        timeLeft = timeLeft - timeLeft;
    }

}
