/*
 * Manages power-ups and the equipped item for a mode driven by GMEH and TimerEH. Start shows the
 * equipped item from PlayerPrefs, and one second later Set caps the owned skip, half and time
 * counts at 5 for the round, using the values Update has copied from MoneySystem. buypowerup
 * spends one use, calls into GMEH or TimerEH and hides that button, while OnquestionLoad and
 * Onquestionexit show and hide the buttons around each question. Uses are counted as negative
 * numbers and passed to MoneySystem on a scene change or on quit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class MoneyHandlingEH : MonoBehaviour
{
    private int valueskip;
    private int valuehalf;

    private int skipUsed;
    private int halfUsed;
    private int timeUsed;
    public int testvalskip;
    
    public int valSkip;
    public int valHalf;
    public int valTime;

    public GameObject[] item;
    public Button[] powerup;
    public int whatEq;
    
    public int currentLevel;
    [SerializeField] private Text Money;
    [SerializeField] private Button Skip;
    [SerializeField] private Button Half;
    [SerializeField] private Button Time1;
    [SerializeField] private Text SKIPT;
    [SerializeField] private Text HALFT;
    [SerializeField] private Text TIMET;
    public float test;
    public bool temp;
    void Start()
    {
        // Set is delayed one second so that Update has already filled a, b and c from MoneySystem.
        Invoke("Set",1);
        // Equip values 0 to 8 show only that item among item[0] to item[8], 9 hides all nine, and
        // any other value leaves them unchanged. item needs at least nine entries.
        whatEq  = PlayerPrefs.GetInt("Equip");
        
       
            if (PlayerPrefs.GetInt("Equip") == 0)
            {
            
                item[0].SetActive(true);
                for (int i = 1; i<= 8; i++) item[i].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Equip") == 1)
            {
                item[0].SetActive(false);
                item[1].SetActive(true);
                for (int i = 2; i<=8 ; i++) item[i].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Equip") == 2)
            {
                for (int i = 0; i<= 1; i++) item[i].SetActive(false);
                item[2].SetActive(true);
                for (int i = 3; i<=8 ; i++) item[i].SetActive(false);
            }
        
            else if (PlayerPrefs.GetInt("Equip") == 3)
            {
                for (int i = 0; i<= 2; i++) item[i].SetActive(false);
                item[3].SetActive(true);
                for (int i = 4; i<=8 ; i++) item[i].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Equip") == 4)
            {
                for (int i = 0; i<= 3; i++) item[i].SetActive(false);
                item[4].SetActive(true);
                for (int i = 5; i<=8 ; i++) item[i].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Equip") == 5)
            {
                for (int i = 0; i<= 4; i++) item[i].SetActive(false);
                item[5].SetActive(true);
                for (int i = 6; i<=8 ; i++) item[i].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Equip") == 6)
            {
                for (int i = 0; i<= 5; i++) item[i].SetActive(false);
                item[6].SetActive(true);
                for (int i = 7; i<=8 ; i++) item[i].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Equip") == 7)
            {
                for (int i = 0; i<= 6; i++) item[i].SetActive(false);
                item[7].SetActive(true);
                item[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Equip") == 8)
            {
                for (int i = 0; i<= 7; i++) item[i].SetActive(false);
                item[8].SetActive(true);
           
            }
            else if (PlayerPrefs.GetInt("Equip") == 9)
            {
                for (int i = 0; i<=8; i++) item[i].SetActive(false);
                
            }
       
    }


    void Awake()
    {
       
    }


    public int a;

    public int b;

    public int c;
    void Update()
    {
        Money.text = MoneySystem.GetMoney().ToString();
        currentLevel = LevelSystem.GetCurrentLevel();
        // test holds TimerEH's time left as of the last Update, for use by the time power-up.
        test = GameObject.Find("_GM").GetComponent<TimerEH>().timeLeft;
        testvalskip = MoneySystem.GetTime();
        SKIPT.text = valSkip.ToString();
        HALFT.text = valHalf.ToString();
        TIMET.text = valTime.ToString();

        // a, b and c mirror MoneySystem's owned counts so that Set can read them.
        a = MoneySystem.GetSkip();
        b = MoneySystem.GetHalf();
        c = MoneySystem.GetTime();
    }
    
  public  void buypowerup(int x)
    {
        switch (x)
            {
            case 1:
                if (valSkip > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMEH>().Skipquestion();
                    valSkip = valSkip - 1;
                    // skipUsed goes negative, for example -2 after two skips, so adding it to
                    // MoneySystem takes the used ones away.
                    skipUsed = skipUsed - 1;
                    // The button is hidden at once, so only one skip is possible per question
                    // until OnquestionLoad shows it again.
                    Skip.gameObject.SetActive(false);
                }

                break;
            case 2:
                if (valHalf > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMEH>().half();
                    valHalf -= 1;
                    halfUsed = halfUsed - 1;
                    Half.gameObject.SetActive(false);
                }

                break;
            case 3:
                if (valTime > 0)
                {
                    // Adding 10 minus the time left brings the timer to 10; for example, 3.5
                    // seconds left gets 6.5 more.
                    GameObject.Find("_GM").GetComponent<TimerEH>().Addtime(10 - test);
                    valTime -= 1;
                    timeUsed = timeUsed - 1;
                    Time1.gameObject.SetActive(false);
                }

                break;

        }
    }
    /// <summary>
    /// skipUsed, halfUsed and timeUsed are not reset after they are written, so each call subtracts
    /// the full amount spent so far.
    /// </summary>
    private void OnApplicationQuit()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    /// <summary>
    /// Makes the same writes as on quit, done before a scene change so the spent uses are recorded.
    /// </summary>
    public void SceneLoadSave()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    public void OnquestionLoad()
    {
        // Each button appears only if this round's allowance for it is above zero.
        if (valSkip > 0)
        {

            Skip.gameObject.SetActive(true);
            
        }
        else
        {
            Skip.gameObject.SetActive(false);
        }

        if (valHalf > 0)
        { 
            
            Half.gameObject.SetActive(true);
        }
        else
        {
            Half.gameObject.SetActive(false);
        }

        if (valTime > 0)
        {
           
            Time1.gameObject.SetActive(true);
        }
        else
        {
            Time1.gameObject.SetActive(false);
        }
    }

    public void Onquestionexit()
    {
        Skip.gameObject.SetActive(false);
        Half.gameObject.SetActive(false);
        Time1.gameObject.SetActive(false);
    }


    public void Set()
    {
        // Counts up to 4 are kept and anything larger becomes 5; for example, owning 7 gives 5 for
        // the round.
        if (a <= 4)
        {
            valSkip = a;
        }
        else
        {
            valSkip = 5;
        }

        if (b <= 4)
        {
            valHalf = b;
        }
        else
        {
            valHalf = 5;
        }

        if (c <= 4)
        {
            valTime = c;
        }
        else
        {
            valTime = 5;
        }
    }
}
