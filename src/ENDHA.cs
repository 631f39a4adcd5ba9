/*
 * Runs the end-of-round screen for a mode driven by GMHA. Each frame it reads the score,
 * experience and level, fills the texts and sliders, and fires the unlock and level-up
 * notifications through GMHA's animator and result texts. retriesleft stops the monkey's object
 * generator and opens a revive panel with a 5-second countdown whose cost rises with each revive
 * used. Revive spends money, restores a life and puts the monkey back, while a timeout or running
 * out of revives calls END to fade in the end panel. timeLeft only falls after StartCountdown has
 * started LoseTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ENDHA : MonoBehaviour
{
    
    private GameObject gm;
    private Animation animations;
    public GameObject ui1;
    public GameObject notf;
    public Text tempText;
    public Text txtlvl;
    public Text txtExp;
    public int tempLevel;
    public int currentLevel;
    private bool levelup = false;
    private bool showUp = false;
    private int t1;
    private int t2;
    private int t3;
    
    private int costtorevive;
    public GameObject Retrypanel;


    /// <summary>
    /// Revives still available. retriesleft maps 3, 2 and 1 to costs of 250, 500 and 1000, and at 0
    /// goes straight to END.
    /// </summary>
    private int revivetries = 3;

    /// <summary>
    /// Seconds left on the revive countdown. Only LoseTime lowers it, and Update checks it against
    /// zero every frame.
    /// </summary>
    public float timeLeft;
    public float totaltime;

    public Slider Timer1;

    private bool timeoutl = false;
    
    public float currentExp;
    public float maxExp;
    public float Level;
    
    public float currentScore;
    public float maxScore;
    

   [SerializeField] private Text factsText;
   [SerializeField] private Text costtoretry;
   [SerializeField] private Text retryleft;
   [SerializeField] private Button revivebutton;
    
   public Text countdownText;
   public Text progText;
   public Slider EXP;
   public Slider Score;
   public Text Leveltext;

   /// <summary>
   /// Starts the countdown at full so Update does not see timeLeft at zero and end the round before
   /// any countdown runs. Revive calls it again to refill the time.
   /// </summary>
   public void Start()
   {
       totaltime = 5;
       timeLeft = totaltime;
       timeoutl = false;
   }
    void Update()
    {
        // _GM is looked up every frame, so the GMHA score used by the texts below is always
        // current.
        gm = GameObject.Find("_GM");
        int score = gm.GetComponent<GMHA>().score;
        factsText.text = score.ToString();
        currentExp = LevelSystem.GetCurrentExp();
        maxExp = LevelSystem.GetMaxExp();

        currentScore = score;
        // The score target is fixed at 300, and both the Score slider and the unlock check use it.
        maxScore = 300;
        Level = LevelSystem.GetCurrentLevel();
        
        
        
        countdownText.text = string.Empty + currentExp +  "/" + maxExp;
        progText.text = string.Empty + currentScore +  "/" + maxScore;
        Leveltext.text = string.Empty + Level +  "";

        // EXP and Score get percentages from 0 to 100, while Timer1 gets a fraction from 0 to 1.
        EXP.value = CalculatedExp();
        Score.value = CalculatedScore();
        Timer1.value = CalculatedTime();
        

        if (score >= maxScore)
        {
            // Runs every frame while the score is at least 300 and GetHH is at most 0. UnlockHH(1)
            // is called after the result text is set.
            if (UnlockSystem.GetHH() <= 0)
            {
                NotificationSystem.Notification(2);
                gm.GetComponent<GMHA>().Anim2.GetComponent<Animator>().SetInteger("res",1);
                gm.GetComponent<GMHA>().resultNow.text =  NotificationSystem.GetMessege() + " HighSchool Hard";
                gm.GetComponent<GMHA>().resultNow2.text = gm.GetComponent<GMHA>().resultNow.text;
                gm.GetComponent<GMHA>().Invoke("correct",1);
                UnlockSystem.UnlockHH(1);
            }
        }

        // Levelup(1) is asked every frame. When it returns true, the same GMHA result animation
        // and texts show the level-up message.
        if (LevelSystem.Levelup(1))
        {
            NotificationSystem.Notification(3);
            gm.GetComponent<GMHA>().Anim2.GetComponent<Animator>().SetInteger("res",1);
            gm.GetComponent<GMHA>().resultNow.text =  NotificationSystem.GetMessege() ;
            gm.GetComponent<GMHA>().resultNow2.text = gm.GetComponent<GMHA>().resultNow.text;
            gm.GetComponent<GMHA>().Invoke("correct",1);
        }
        
        Debug.Log("sasasas" + timeLeft );
        // Reached when the countdown runs out or after SkipCountdown. END runs, and timeLeft is
        // refilled so this branch does not fire again on the next frame.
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
        // Time.timeScale is global and carries over a scene load, so it is set back to normal
        // before leaving.
        Time.timeScale = 1; 
        // SceneLoadSave writes the used power-ups to MoneySystem before the scene changes.
        GameObject.Find("_GM").GetComponent<MoneyHandlingHA>().SceneLoadSave();
        LoadingScreenManager.LoadScene(7);
        
    }
    public void main()
    {
        
      Time.timeScale = 1; 
         GameObject.Find("_GM").GetComponent<MoneyHandlingHA>().SceneLoadSave();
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
    private float CalculatedExp()
    {
        

        // Percent of the level's experience; for example, 30 out of 120 gives 25.
        return (currentExp / maxExp) * 100;
    }
    private float CalculatedScore()
    {
        

        // For example, a score of 150 against 300 gives 50.
        return (currentScore / maxScore) * 100;
    }
    
    public void retriesleft()
    {
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Stop();
        // revivetries does not change between these checks, so only one branch runs per call. The
        // cost doubles each time a revive is spent.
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
            this.END();
        }
    }
    

    private void ReviveSystem()
    {
        // The countdown starts first, so the offer lapses after 5 seconds whether or not the
        // button can be pressed.
        StartCountdown();
        
        Retrypanel.SetActive(true);
        costtoretry.text = costtorevive.ToString();
        retryleft.text = "Revives left: " + revivetries.ToString() + " ";

        // The panel always shows, but the button only works if the player can pay the current
        // cost.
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
        // The money is taken here; ReviveSystem only enabled the button when the balance covered
        // costtorevive.
        MoneySystem.BuyItem(costtorevive);
        GameObject.Find("_GM").GetComponent<GMHA>().life = GameObject.Find("_GM").GetComponent<GMHA>().life + 1;
        
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", false);
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", true);
        float x, z;
        x = GameObject.Find("monkey").transform.position.x;
        z = GameObject.Find("monkey").transform.position.z;
        // The monkey keeps its x and z and is moved to a fixed height of -9.71.
        GameObject.Find("monkey").transform.position = new Vector3(x , -9.71f, z);

        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // Lowered after the restart, so the next retriesleft call charges the next cost tier.
        revivetries = revivetries - 1;
        
        
        // Start refills timeLeft to 5 and clears timeoutl. Stopping LoseTime then holds the
        // countdown until the next StartCountdown.
        Start();
        StopCoroutine("LoseTime");
        Retrypanel.SetActive(false);
        // reset runs one second later to clear the revive animation flag.
        Invoke("reset",1f);
    }

    private void reset()
    {
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", false);
        // A death within the second has already gone through Health, so it is not run twice.
        if (GameObject.Find("_GM").GetComponent<GMHA>().life > 0) GameObject.Find("_GM").GetComponent<GMHA>().Health();
    }

    

    /// <summary>
    /// Counts 5 seconds of real time down, whatever the frame rate and time scale.
    /// </summary>
    void StartCountdown()
    {
        totaltime = 5;
        timeLeft = totaltime;
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();
    }
    
    private float CalculatedTime()
    {
        // Fraction of the countdown left; for example, 2.5 of 5 seconds gives 0.5.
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

    void END()
    {
        if (timeoutl = true)
        {
            // ui1 is toggled rather than set, so each END call flips its state. The END canvas
            // starts taking input and the question canvas stops, and then the Fadein animation
            // plays.
            ui1.SetActive(!ui1.activeSelf);
            GameObject.Find("END").GetComponent<CanvasGroup>().interactable = true;
            GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
            animations = GameObject.Find("END").GetComponent<Animation>();
            animations.Play("Fadein");
            print(t1);
        }
    }

    public void SkipCountdown()
    {
        // Setting timeLeft to zero lets the next Update take the timeout path and call END.
        timeLeft = timeLeft - timeLeft;
    }
}
