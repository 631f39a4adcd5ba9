/*
 * Runs the end-of-round flow for the GMCE game. Each frame it mirrors GMCE's score and
 * LevelSystem's experience into texts and sliders, posts notifications for the score unlock and
 * for level-ups, and ends the round when the revive countdown runs out. When lives hit zero,
 * GMCE.Health calls retriesleft, which opens a paid revive panel with a five-second unscaled
 * countdown, or shows the end screen once no revives remain. Revive spends the coins, gives back
 * one life, resets the monkey and closes the panel. retry and main save money state and restore
 * normal time before leaving the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ENDCE : MonoBehaviour
{
    GameObject gm;
    [SerializeField]
    Text factsText;
    [SerializeField]
    Text costtoretry;
    [SerializeField]
    Text retryleft;
    [SerializeField]
    Button revivebutton;
    Animation animations;
    public GameObject ui1; //score board
    public GameObject notf; //No notifcation tab
    public Text tempText;
    public Text txtlvl;
    public Text txtExp;
    public int tempLevel, currentLevel;
    private bool levelup;
    private bool showUp;
    int t1, t2, t3;
    int costtorevive;
    public GameObject Retrypanel;
    /// <summary>
    /// Falls by one on each Revive. retriesleft maps 3, 2 and 1 to costs of 250, 500 and 1000, and
    /// maps 0 to the end screen.
    /// </summary>
    private int revivetries = 3;


    public float timeLeft;
    public float totaltime;
    public Slider Timer1;
    private bool timeoutl;


    public float currentExp, maxExp, Level, currentScore, maxScore;
    public Text countdownText;
    public Text progText;
    public Slider EXP;
    public Slider Score;
    public Text Leveltext;
    float result;
    // Start is called before the first frame update

    public void Start()
    {
        // Revive calls Start again, so these lines also re-arm the countdown after a revive. The
        // LoseTime coroutine is started only by StartCountdown.
        totaltime = 5f;
        timeLeft = totaltime;
        timeoutl = false;
    }

    void Update()
    {
        gm = GameObject.Find("_GM");
        int score = gm.GetComponent<GMCE>().score;
        factsText.text = score.ToString();

        currentExp = LevelSystem.GetCurrentExp();
        maxExp = LevelSystem.GetMaxExp();
        currentScore = score;
        // Fixed score target. A score of 150 puts the Score slider at 150 / 300 * 100 = 50.
        maxScore = 300;
        Level = LevelSystem.GetCurrentLevel();

        countdownText.text = "" + currentExp + "/" + maxExp;
        progText.text = "" + currentScore + "/" + maxScore;
        Leveltext.text = "" + Level + "";
        EXP.value = CalculatedExp();
        Score.value = CalculatedScore();
        Timer1.value = CalculatedTime();


        // Checked every frame. Only the GetCA result stops this block from running again on later
        // frames once the score is past 300.
        if (score >= maxScore && UnlockSystem.GetCA()<=0)
        {
            NotificationSystem.Notification(2);
            gm.GetComponent<GMCE>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMCE>().resultNow.text =  NotificationSystem.GetMessege() + " College Average";
            gm.GetComponent<GMCE>().resultNow2.text = gm.GetComponent<GMCE>().resultNow.text;
            gm.GetComponent<GMCE>().Invoke("correct", 1f);
            UnlockSystem.UnlockCA(1);

        }

        // The level-up notification takes the same path as the unlock: it sets the message, shows
        // the result animation and resets it one second later.
        if (LevelSystem.Levelup(1)==true)
        {
            NotificationSystem.Notification(3);
            gm.GetComponent<GMCE>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMCE>().resultNow.text = NotificationSystem.GetMessege();
            gm.GetComponent<GMCE>().resultNow2.text = gm.GetComponent<GMCE>().resultNow.text;
            gm.GetComponent<GMCE>().Invoke("correct", 1f);
        }


        Debug.Log("sasasas" + timeLeft);
        // timeLeft only falls while LoseTime runs. At zero the panel closes and the end screen
        // shows. timeLeft is then refilled so this block does not fire again on the next frame.
        if (timeLeft <= 0)
        {
            // Stopping by name matches the string overload used in StartCountdown.
            StopCoroutine("LoseTime");
            Retrypanel.SetActive(false);
            timeoutl = true;
            END();
            timeLeft = totaltime;
        }
       
    }

    public void retry()
    {
        Time.timeScale = 1f;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCE>().SceneLoadSave();
        LoadingScreenManager.LoadScene(7);
    }

    public void main()
    {
        Time.timeScale = 1f;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCE>().SceneLoadSave();

        SceneManager.LoadScene("Mainmenu");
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
        return ((currentExp / maxExp) * 100);
    }
    private float CalculatedScore()
    {
        return ((currentScore / maxScore) * 100);
    }

    public void retriesleft()
    {
        // Falling objects stop whether a revive is offered or the round ends.
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Stop(); //stop creating falling objects
        // None of these branches changes revivetries, so for any value from 0 to 3 exactly one
        // branch runs. Any other value does nothing.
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
    /// The countdown starts before the panel opens. If no revive is bought within five seconds,
    /// Update ends the round.
    /// </summary>
    void ReviveSystem()
    {
        StartCountdown();
        Retrypanel.SetActive(true);
        costtoretry.text = costtorevive.ToString();
        retryleft.text = "Revives left: " + revivetries.ToString() + " ";
        // The button is usable only when the coins cover the cost. With 300 coins the first revive
        // (250) can be bought, but the second (500) cannot.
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
        // Raises life from 0 to 1. The life icons are refreshed when reset calls Health a second
        // later.
        GameObject.Find("_GM").GetComponent<GMCE>().life = GameObject.Find("_GM").GetComponent<GMCE>().life + 1;
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", false);
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", true);
        var x = GameObject.Find("monkey").transform.position.x;
        var z = GameObject.Find("monkey").transform.position.z;
        // Only the height is reset; x and z stay where the monkey fell.
        GameObject.Find("monkey").transform.position = new Vector3(x, -9.71f, z);
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        revivetries -= 1;
        // Start puts timeLeft back to five seconds. The countdown is then stopped so it cannot end
        // the round after the revive.
        Start();
        StopCoroutine("LoseTime");
        Retrypanel.SetActive(false);
        // Invoke runs on scaled time, so with a lowered timeScale this takes longer than one real
        // second.
        Invoke("reset", 1f);
        
    }
    void reset()
    {
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", false);
        // A death within the second has already gone through Health, so it is not run twice.
        if (GameObject.Find("_GM").GetComponent<GMCE>().life > 0) GameObject.Find("_GM").GetComponent<GMCE>().Health();
    }

    void StartCountdown()
    {
        totaltime = 5f;
        timeLeft = totaltime;
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }


    /// <summary>
    /// Gives a 0 to 1 fraction for Timer1: 2.5 s left of 5 gives 0.5. The EXP and Score sliders use
    /// 0 to 100 instead.
    /// </summary>
    private float CalculatedTime()
    {
        return (timeLeft / totaltime);
    }

    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return null;
            // Unscaled time keeps the revive window at five real seconds even while timeScale is
            // lowered.
            timeLeft -= Time.unscaledDeltaTime;

        }
    }

    void END()
    {
        // Toggles the scoreboard and moves input from the question panel to the END canvas.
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
        // Dropping timeLeft to zero lets the next Update end the round as if the countdown had run
        // out.
        timeLeft -= timeLeft; //countdowntimer - itself to skip countdown
    }
}
