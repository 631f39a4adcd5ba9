/*
 * Drives the end-of-round and revive flow of the quiz scene. Each frame, Update reads the score
 * from the GMHE component on "_GM" and level data from LevelSystem, fills the experience, score
 * and timer bars, and raises notifications. When GMHE.Health finds life at zero it calls
 * retriesleft, which prices a revive from the tries left and opens the retry panel with a 5-second
 * countdown run by the LoseTime coroutine. Revive spends the money, adds a life and puts the
 * monkey back; if the countdown reaches zero first, Update calls END to fade in the "END" panel.
 * retry and main write back power-up use through MoneyHandlingHE before loading another scene.
 */
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;   //Allows us to use Lists. 
using UnityEngine;
using UnityEngine.SceneManagement;

public class ENDHE : MonoBehaviour {
    private GameObject gm;
    private Animation animations;
    public GameObject ui1;
    public GameObject notf;
    public Text tempText;
    public Text txtlvl;
    public Text txtExp;
    public int tempLevel, currentLevel;
    private bool levelup = false;
    private bool showUp = false;
    private int t1, t2, t3;
    /// <summary>
    /// Price of the next revive; retriesleft sets it and Revive charges it, so Revive relies on
    /// retriesleft having run for the current try.
    /// </summary>
    private int costtorevive;
    public GameObject Retrypanel;
    /// <summary>
    /// Revives remaining; Revive lowers it by one, so prices step 250, 500, 1000, and at 0
    /// retriesleft ends the round instead.
    /// </summary>
    private int revivetries = 3;
    [SerializeField]
    private Text factsText;

    [SerializeField]
    private Text costtoretry;
    [SerializeField]
    private Text retryleft;
    [SerializeField]
    private Button revivebutton;

    //Time System
    public float timeLeft;
    public float totaltime;
    public Slider Timer1;


    private bool timeoutl;

    //CurrentEXPBar
    public float currentExp = 0;
    public float maxExp = 0;
    public float Level = 0;
    public float currentScore = 0;
    public float maxScore = 0;
    public Text countdownText, progText;
    public Slider EXP;
    public Slider Score;
    public Text Leveltext;

    // Use this for initialization

    public void Start()
    {
        totaltime = 5;
        timeLeft = totaltime;
        timeoutl = false;
    }

    private void Update(){

         // The object is looked up again every frame; GMHE on it holds the live score.
         gm = GameObject.Find("_GM");
        int score = gm.GetComponent<GMHE>().score;
        factsText.text = score.ToString();

        //For Progression bar
        currentExp = LevelSystem.GetCurrentExp();
        maxExp = LevelSystem.GetMaxExp();
        currentScore = score;
        // 300 is the score target for the progress bar, e.g. score 120 gives the Score slider 40.
        maxScore = 300;
        Level = LevelSystem.GetCurrentLevel();
        countdownText.text = "" + currentExp + "/" + maxExp;
        progText.text = "" + currentScore + "/" + maxScore+"";
        Leveltext.text = "" + Level + "";
        EXP.value = CalculatedExp();
        Score.value = CalculatedScore();


        Timer1.value = CalculatedTime();



        // Fires when the score reaches 300 while UnlockSystem.GetHA() is 0 or less, then calls
        // UnlockHA(1); GMHE.correct clears the banner one second later.
        if (score >= maxScore && UnlockSystem.GetHA()<=0) //HiSchool
        {
            NotificationSystem.Notification(2);
            gm.GetComponent<GMHE>().Anim2.GetComponent<Animator>().SetInteger("res",1);
            gm.GetComponent<GMHE>().resultNow.text = NotificationSystem.GetMessege()+" HighSchool Average";
            gm.GetComponent<GMHE>().resultNow2.text = gm.GetComponent<GMHE>().resultNow.text;
            gm.GetComponent<GMHE>().Invoke("correct", 1f);
            UnlockSystem.UnlockHA(1);  
        }

        // LevelSystem.Levelup(1) is polled every frame; when it returns true the level-up message
        // uses the same banner and one-second reset.
        if (LevelSystem.Levelup(1))
        {
            NotificationSystem.Notification(3);
            gm.GetComponent<GMHE>().Anim2.GetComponent<Animator>().SetInteger("res",1);
            gm.GetComponent<GMHE>().resultNow.text = NotificationSystem.GetMessege();
            gm.GetComponent<GMHE>().resultNow2.text = gm.GetComponent<GMHE>().resultNow.text;
            gm.GetComponent<GMHE>().Invoke("correct", 1f);
        }


        Debug.Log ("sasasas" + timeLeft);
        // timeLeft only falls while LoseTime runs, so outside a revive it stays at totaltime. Once
        // it reaches zero, resetting it to totaltime keeps this branch from running again next
        // frame.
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
    /// Restores normal time, saves power-up use, then loads scene index 7 through
    /// LoadingScreenManager.
    /// </summary>
    public void retry()
    {
        Time.timeScale = 1f;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHE>().SceneLoadSave();
        LoadingScreenManager.LoadScene(7);
    }

    public void main()
    {
        Time.timeScale = 1f;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHE>().SceneLoadSave();
        SceneManager.LoadScene ("Mainmenu");
    }

    public void stop()
    {
    }


    public void go()
    {
        Time.timeScale = 1f;
        notf.gameObject.SetActive(false);
    }

    /// <summary>
    /// Percentage 0 to 100, e.g. 30 of 120 gives 25; if maxExp is 0 the float division yields
    /// infinity or NaN.
    /// </summary>
    private float CalculatedExp()
    {

        return currentExp / maxExp*100;

    }

    private float CalculatedScore()
    {

        return currentScore / maxScore*100;

    }

    /// <summary>
    /// Called from GMHE.Health at life 0. revivetries is not changed in between, so at most one
    /// branch runs.
    /// </summary>
    public void retriesleft()
    {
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
    /// Starts a fresh 5-second countdown and enables the revive button only if the player can pay,
    /// e.g. 400 coins against the 500 price leaves it disabled.
    /// </summary>
    private void ReviveSystem()
    {
        StartCountdown();
        Retrypanel.SetActive(true);
        costtoretry.text = "" + costtorevive;
        retryleft.text = "Revives left: " + revivetries + " ";

        if (MoneySystem.GetMoney() >= costtorevive)
        {
            revivebutton.interactable = true;
        }
        else
        {
            revivebutton.interactable = false;
        }
    }

    /// <summary>
    /// Charges the price, adds one life, clears the falling flag, and snaps the monkey to height
    /// -9.71 while keeping its x and z. It then uses up a try, resets the timer through Start,
    /// stops the countdown and hides the panel.
    /// </summary>
    public void Revive()
    {

        MoneySystem.BuyItem(costtorevive);
        GameObject.Find("_GM").GetComponent<GMHE>().life = GameObject.Find("_GM").GetComponent<GMHE>().life + 1;
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", false);
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie",true);

        float x, z;
        x = GameObject.Find("monkey").transform.position.x;
        z = GameObject.Find("monkey").transform.position.z;

        GameObject.Find("monkey").transform.position = new Vector3(x,-9.71f,z);
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();

        revivetries = revivetries - 1;
        // Resets timeLeft to 5 so the timeout check in Update does not end the round right after a
        // revive.
        Start();
        StopCoroutine("LoseTime");
        Retrypanel.SetActive(false);
        Invoke("reset",1);

    }

    /// <summary>
    /// Runs one second after Revive to clear the revive animation flag.
    /// </summary>
    private void reset()
    {

        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie",false);
        // A death within the second has already gone through Health, so it is not run twice.
        if (GameObject.Find("_GM").GetComponent<GMHE>().life > 0) GameObject.Find("_GM").GetComponent<GMHE>().Health();
    }

    private void StartCountdown()
    {
        totaltime = 5;
        timeLeft = totaltime;
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();

    }

    /// <summary>
    /// Fraction 0 to 1 for the Timer1 slider, e.g. 2.5 of 5 seconds gives 0.5.
    /// </summary>
    private float CalculatedTime()
    {

        return timeLeft / totaltime;

    }


    /// <summary>
    /// Runs until StopCoroutine("LoseTime") is called; it is started by name so that string-based
    /// stop works.
    /// </summary>
    private IEnumerator LoseTime()
    {
        while (true)
        {
            yield return null;
            timeLeft -= Time.unscaledDeltaTime;

        }

    }

    /// <summary>
    /// Flips ui1's active state instead of setting it, makes the END panel interactable, locks the
    /// question panel and plays its Fadein animation.
    /// </summary>
    private void END()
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

    /// <summary>
    /// Zeroes the countdown, so the next Update treats it as expired and calls END.
    /// </summary>
    public void SkipCountdown()
    {
        timeLeft = timeLeft - timeLeft;
    }
}
