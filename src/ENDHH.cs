/*
 * Runs the end-of-round screen for a scene managed by the GMHH component on "_GM". Each frame it
 * copies that component's score and the LevelSystem experience into texts and sliders, and raises
 * result notifications for a score of 300 or a level-up. When retriesleft is called, it offers
 * paid revives at 250, 500 and 1000 in turn, each with a five-second real-time countdown driven by
 * the LoseTime coroutine. If the countdown runs out, Update ends the round through END; Revive
 * instead charges the price, adds a life and puts the monkey back into play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ENDHH : MonoBehaviour
{
    public GameObject ui1;
    private GameObject gm;
    public GameObject notf;

    public Text tempText;
    public Text txtlvl;
    public Text txtExp;
    public int tempLevel;
    public int currentLevel;
    bool levelup;

    bool showUp;

    int t1,t2,t3;
    /// <summary>
    /// Price of the revive now on offer, set by retriesleft and charged by Revive, so Revive
    /// depends on an earlier retriesleft call that matched a tier.
    /// </summary>
    int costtorevive;

    public GameObject Retrypanel;
    /// <summary>
    /// Drops by one with each Revive; retriesleft maps 3, 2 and 1 to prices 250, 500 and 1000, and
    /// at 0 ends the round instead.
    /// </summary>
    int revivetries = 3;

    /// <summary>
    /// Seconds left on the revive countdown; only LoseTime lowers it, so it stays at five until
    /// StartCountdown starts that coroutine.
    /// </summary>
    public float timeLeft;
    public float totaltime;
    public Slider Timer1;
    bool timeoutl;

    public float currentExp;
    public float maxExp;
    public float Level;

    public float currentScore;
    public float maxScore;
   

    [SerializeField]
    private Text factsText;

    [SerializeField]
    private Text costtoretry;
    [SerializeField]
    private Text retryleft;

    [SerializeField]
    private Button revivebutton;

    public Text countdownText;
    public Text progText;
    public Slider EXP;
    public Slider Score;
    public Text Leveltext;
    Animation animations;
    // Start is called before the first frame update
    public void Start()
    {
        // Start also works as a reset: Revive calls it to restore the five-second countdown and
        // clear timeoutl.
        totaltime = 5;
        timeLeft = totaltime;
        timeoutl = false;
    }
    void Update()
    {
        // The manager is looked up by name every frame, so an "_GM" object with a GMHH component
        // must exist for the whole scene.
        gm = GameObject.Find("_GM");
        int score = gm.GetComponent<GMHH>().score;
        factsText.text = score.ToString();

        
        // exp
        currentExp = LevelSystem.GetCurrentExp();    //get curent progress of exp bar
        maxExp = LevelSystem.GetMaxExp();            //Get max exp

        currentScore = score;
        // The score goal is fixed at 300, so the Score slider reaches 100 at 300 points, and 150
        // points reads 50.
        maxScore = 300;
        //current level
        Level = LevelSystem.GetCurrentLevel();

        //CountText
        countdownText.text = "" + currentExp + "/" + maxExp;
        progText.text = "" + currentScore + "/" + maxScore;
        Leveltext.text = "" + Level + "";
        EXP.value = CalculatedExp();
        Score.value = CalculatedScore();
        Timer1.value = CalculatedTime();

        // Checked every frame, so how often this block runs depends on the UnlockSystem.GetCE()
        // gate together with the UnlockCE(1) call made after it.
        if (score >= maxScore && UnlockSystem.GetCE()<=0)
        {
            NotificationSystem.Notification(2);
            gm.GetComponent<GMHH>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMHH>().resultNow.text = NotificationSystem.GetMessege() + " College Level";
            gm.GetComponent<GMHH>().resultNow2.text = gm.GetComponent<GMHH>().resultNow.text;
            // Invoke by name runs GMHH's correct method one second later.
            gm.GetComponent<GMHH>().Invoke("correct", 1);
            UnlockSystem.UnlockCE(1);
        }

        if (LevelSystem.Levelup(1))
        {
            NotificationSystem.Notification(3);
            gm.GetComponent<GMHH>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMHH>().resultNow.text = NotificationSystem.GetMessege();
            gm.GetComponent<GMHH>().resultNow2.text = gm.GetComponent<GMHH>().resultNow.text;
            gm.GetComponent<GMHH>().Invoke("correct", 1);

        }

        Debug.Log("sasasas" + timeLeft);
        // When the countdown expires, the coroutine stops, the panel hides and the round ends;
        // timeLeft goes back to five with the coroutine stopped, so this block does not repeat on
        // the next frame.
        if (timeLeft <= 0)
        {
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
        // timeScale is set back to 1 and progress is saved through MoneyHandlingHH before scene
        // index 7 loads, so the new scene does not inherit a changed time scale.
        GameObject.Find("_GM").GetComponent<MoneyHandlingHH>().SceneLoadSave();
        LoadingScreenManager.LoadScene(7);
    }

    public void main()
    {
        Time.timeScale = 1f;
        GameObject.Find("_GM").GetComponent<MoneyHandlingHH>().SceneLoadSave();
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
    /// <summary>
    /// Returns a percentage: 40 exp out of 200 gives 20.
    /// </summary>
    float CalculatedExp()
    {
        return currentExp / maxExp * 100;
    }

    float CalculatedScore()
    {
        return currentScore / maxScore * 100;
    }

    /// <summary>
    /// Stops the generator on "monkey", then picks a tier from the remaining count; no branch
    /// changes revivetries, so only one check matches per call.
    /// </summary>
    public void retriesleft()
    {
       GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Stop();
       if(revivetries == 3)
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
        if(revivetries == 0)
        {
            END();
        }
    }
    /// <summary>
    /// Shows the panel with the price and remaining revives and starts the countdown; the button is
    /// enabled only when MoneySystem.GetMoney() covers the price, so 400 coins unlocks the 250 tier
    /// but not the 500 one.
    /// </summary>
    void ReviveSystem()
    {
        StartCountdown();
        Retrypanel.SetActive(true);
        costtoretry.text = costtorevive.ToString();
        retryleft.text = "Revives left: " + revivetries.ToString()+ " ";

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
    /// Charges the current price, adds one life to GMHH, switches the monkey from falling to the
    /// revive animation and sets its height to -9.71 while keeping x and z, then restarts its
    /// generator.
    /// </summary>
    public void Revive()
    {
        MoneySystem.BuyItem(costtorevive);
        GameObject.Find("_GM").GetComponent<GMHH>().life = GameObject.Find("_GM").GetComponent<GMHH>().life + 1;
        
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", false);
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", true);
        float x, z;
        x = GameObject.Find("monkey").transform.position.x;
        z = GameObject.Find("monkey").transform.position.z;
        GameObject.Find("monkey").transform.position = new Vector3(x, -9.71f, z);
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // Lowering the count here moves the next retriesleft call up to the next price tier.
        revivetries = revivetries - 1;
        Start();
        StopCoroutine("LoseTime");
        Retrypanel.SetActive(false);
        Invoke("reset", 1);

    }
    void reset()
    {
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", false);
        // A death within the second has already gone through Health, so it is not run twice.
        if (GameObject.Find("_GM").GetComponent<GMHH>().life > 0) GameObject.Find("_GM").GetComponent<GMHH>().Health();
    }

    /// <summary>
    /// Restarts the countdown at five seconds and sets the slider full (5 / 5 = 1) before the first
    /// tick.
    /// </summary>
    void StartCountdown()
    {
       
            totaltime = 5;
            timeLeft = totaltime;
            StartCoroutine("LoseTime");
            Timer1.value = CalculatedTime();
        
        
    }
    float CalculatedTime()
    {
        // Fraction of the countdown remaining; 2.5 of 5 seconds gives 0.5.
        return timeLeft / totaltime;
    }
    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return null;
            // Unscaled delta time keeps the countdown at real-time speed whatever Time.timeScale
            // is.
            timeLeft -= Time.unscaledDeltaTime;
        }
    }

    /// <summary>
    /// Toggles ui1 instead of setting it, makes the "END" canvas group clickable and the question
    /// group not, and plays the Fadein clip.
    /// </summary>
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
        // Zeroing timeLeft makes the next Update treat the countdown as expired and end the round.
        timeLeft = timeLeft - timeLeft;
    }



}
