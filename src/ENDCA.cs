using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ENDCA : MonoBehaviour
{

    private GameObject gm; // game manager
    private Animation animations; //Animation components

    public GameObject ui1;
    public GameObject notf;


    public Text tempText;
    public Text txtlvl;
    public Text txtExp;

    public int tempLevel;
    public int currentLevel;
    private bool levelup;
    private bool showUp;
    private int t1;
    private int t2;
    private int t3;



    //Gui 
    [SerializeField]
    private Text factsText;




    //for retry system
    private int revivetries = 3;
    [SerializeField]
    private Text costtoretry;
    private int costtorevive;
    [SerializeField]
    private Text retryleft;

    [SerializeField]
    private Button revivebutton;

    public GameObject Retrypanel;

    public float timeLeft;
    public float totaltime;
    public Slider Timer1;
    private bool timeoutl;
    // for score 


  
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

    // Use this for initialization
    //set timer values


    public void Start()
    {
        totaltime = 5f;
        timeLeft = totaltime;
        timeoutl = false;
    }

    // Update is called once per frame
    void Update()
    {
        // _GM is looked up again every frame.
        gm = GameObject.Find("_GM"); //Find theire game manger object
         int score = gm.GetComponent<GMCA>().score; // get the score from game manager

        factsText.text = score.ToString();//display score

        // level System Score and exp tracking and udpate
        currentExp = LevelSystem.GetCurrentExp();
        maxExp = LevelSystem.GetMaxExp();
        currentScore = score;
        maxScore = 300;
        Level = LevelSystem.GetCurrentLevel();
        countdownText.text = string.Empty + currentExp + "/" + maxExp;
        progText.text = string.Empty + currentScore + "/" + maxScore;

        Leveltext.text = string.Empty + Level + string.Empty;

        EXP.value = CalculatedExp();//exp slider
        Score.value = CalculatedScore();//score slider
        Timer1.value = CalculatedTime();//time slider


        //unlock	
        if (score >= maxScore && UnlockSystem.GetCH() <= 0)
        {

            // Sets the message text that GetMessege reads on the next lines.
            NotificationSystem.Notification(2);//after 300 score in college hard



            gm.GetComponent<GMCA>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMCA>().resultNow.text = NotificationSystem.GetMessege()+" College Hard";
            gm.GetComponent<GMCA>().resultNow2.text = gm.GetComponent<GMCA>().resultNow.text;
            gm.GetComponent<GMCA>().Invoke("correct", 1f);

            UnlockSystem.UnlockCH(1);




        }

        // Levelup(1) is called every frame.
        if (LevelSystem.Levelup(1))//increase level
        {

            NotificationSystem.Notification(3);
            gm.GetComponent<GMCA>().Anim2.GetComponent<Animator>().SetInteger("res", 1);
            gm.GetComponent<GMCA>().resultNow.text = NotificationSystem.GetMessege();
            gm.GetComponent<GMCA>().resultNow2.text = gm.GetComponent<GMCA>().resultNow.text;
            gm.GetComponent<GMCA>().Invoke("correct", 1f);
        }

        Debug.Log("sasasas" + timeLeft);
		
		// if the player runs out of time
        if (timeLeft <= 0)

        {

            // Stops the countdown, shows the end screen, then resets timeLeft to 5 so this block
            // does not run again next frame.
            StopCoroutine("LoseTime"); //stop counting down


            Retrypanel.SetActive(false);//hide reviver 
            timeoutl = true;
            END(); //go to the end screen
            timeLeft = totaltime;




        }
    }//end



    public void retry()
    {	
		// timeScale is global and persists across scene loads, so it is restored before leaving.
		Time.timeScale=1f; //resume time updates
        // Saves before the scene change discards this scene.
        GameObject.Find("_GM").GetComponent<MoneyHandlingCA>().SceneLoadSave();//save data 
        LoadingScreenManager.LoadScene(7);//go to gameplay
    }


    public void main()
    {
        Time.timeScale = 1f;
        GameObject.Find("_GM").GetComponent<MoneyHandlingCA>().SceneLoadSave(); //save data
        SceneManager.LoadScene("Mainmenu");//go to main menu
    }



    public void stop()
    {
    }

    public void go()
    {
        Time.timeScale = 1f;
        notf.gameObject.SetActive(false);
    }


    //for sliders
    private float CalculatedExp()
    {
        // Returns a percentage, e.g. 150 exp of 300 gives 50; the EXP and Score sliders need a max
        // of 100.
        return currentExp / maxExp * 100;
    }
    private float CalculatedScore()
    {
        return currentScore / maxScore * 100;
    }



    public void retriesleft()
    {


        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Stop(); // stop the generation string
        // Cost rises with each revive used: 3 left costs 250, 2 costs 500, 1 costs 1000, 0 goes to
        // the end screen. At most one branch matches because revivetries is not changed here.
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
    private void ReviveSystem()
    {
        StartCountdown(); //at retry panel, 5 seconds to choose wheter to use a revive or not
        Retrypanel.SetActive(true);
        costtoretry.text = costtorevive.ToString();
        retryleft.text = "Revives left: " + revivetries.ToString() + " ";

        //complection till handler for revives of the character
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
        MoneySystem.BuyItem(costtorevive); // decrement money


        //settings to revive the player
        GameObject.Find("_GM").GetComponent<GMCA>().life = GameObject.Find("_GM").GetComponent<GMCA>().life + 1;
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("IsFalling", false);
        // reset() clears Isrevie one second later.
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", true);

        float x, z;
        x = GameObject.Find("monkey").transform.position.x;
        z = GameObject.Find("monkey").transform.position.z;



        // Keeps x and z but puts the monkey at a fixed height.
        GameObject.Find("monkey").transform.position = new Vector3(x, -9.71f, z);
        GameObject.Find("monkey").GetComponent<RandomObjectGenerator>().Restart();
        // The next retriesleft call then picks the higher cost.
        revivetries = revivetries - 1;
        // Start() resets the timer to 5 s and clears timeoutl.
        Start();
        StopCoroutine("LoseTime");
        Retrypanel.SetActive(false);

        // Invoked by name, so renaming reset breaks step 2.
        Invoke("reset", 1f); // starts step 2 of revive
    }

    private void reset()
    {
        GameObject.Find("monkey").GetComponent<Animator>().SetBool("Isrevie", false);
        // A death within the second has already gone through Health, so it is not run twice.
        if (GameObject.Find("_GM").GetComponent<GMCA>().life > 0) GameObject.Find("_GM").GetComponent<GMCA>().Health(); //adds 1 more health to the player


    }




    private void StartCountdown()
    {
        totaltime = 5f; 
        timeLeft = totaltime;
        StartCoroutine("LoseTime");
        Timer1.value = CalculatedTime();

    }

    private float CalculatedTime()
    {

        // A fraction from 0 to 1, e.g. 2.5 of 5 gives 0.5, unlike the percentage sliders.
        return timeLeft / totaltime;
    }

    private System.Collections.IEnumerator LoseTime()
    {

        while (true)
        {
            yield return null;
            timeLeft = timeLeft - Time.unscaledDeltaTime;

        }
    }




    private void END()//animation for showing the end screen
    {
        if (timeoutl = true)
        {

            // Toggles rather than shows, so a second call hides ui1 again.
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
        // Zeroing the time makes the next Update treat the countdown as expired.
        timeLeft = timeLeft - timeLeft;
    }



}
