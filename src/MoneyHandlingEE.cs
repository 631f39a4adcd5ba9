/*
 * Shows coins and manages three per-question power-ups: skip, half and extra time. Start shows the
 * equipped item from PlayerPrefs, and a second later Set caps the stock MoneySystem reports,
 * copied into a, b and c by Update, at 5 per kind for this run. buypowerup spends one charge,
 * calls GMEE or TimerEE and hides the button; OnquestionLoad and Onquestionexit show and hide the
 * buttons around each question. Charges used are kept as negative counts and written back to
 * MoneySystem on quit or through SceneLoadSave.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyHandlingEE : MonoBehaviour
{
    public int testvalskip;
    private int valueskip = 0;

    private int valuehalf = 0;

    private int skipUsed = 0;
    private int halfUsed = 0;
    private int timeUsed = 0;
    [SerializeField] private Text Money;
    [SerializeField] private Button Skip;
    [SerializeField] private Button Half;
    [SerializeField] private Button Time1;
    [SerializeField] private Text SKIPT;
    [SerializeField] private Text HALFT;
    [SerializeField] private Text TIMET;
    /// <summary>
    /// Charges left for this run, set by Set and lowered by buypowerup.
    /// </summary>
    public int valSkip = 0;
    public int valHalf = 0;
    public int valTime = 0;

    public GameObject[] item;

    public Button[] powerup;
    public int whatEq;
    public int currentLevel;
    public float test;
    public bool temp = false;
    private void Start()
    {
        // The one-second delay lets Update fill a, b and c from MoneySystem first; before that
        // they are 0.
        Invoke("Set",1f);
        whatEq = PlayerPrefs.GetInt("Equip");
      // Equip 0..8 leaves only item[equip] active and 9 hides all nine, so item needs at least
      // nine entries; any other value leaves the items as they are.
      if(PlayerPrefs.GetInt("Equip") == 0)
            {
                
                item[0].SetActive(true);
               for (int i = 1; i <= 8; i++)
                {
                item[i].SetActive(false);
                }
            }
      else if(PlayerPrefs.GetInt("Equip") == 1)
            {
                item[0].SetActive(false);
                item[1].SetActive(true);
               for (int i = 2; i <= 8; i++)
                {
                item[i].SetActive(false);
                }
            }
      else if(PlayerPrefs.GetInt("Equip") == 2)
            {
                
               for (int i = 0; i <= 1; i++)
                {
                item[i].SetActive(false);
                }
                item[2].SetActive(true);
               for (int i = 3; i <= 8; i++)
                {
                item[i].SetActive(false);
                }
            }
      else if(PlayerPrefs.GetInt("Equip") == 3)
            {
                
               for (int i = 0; i <= 2; i++)
                {
                item[i].SetActive(false);
                }
                item[3].SetActive(true);
               for (int i = 4; i <= 8; i++)
                {
                item[i].SetActive(false);
                }
            }
       else if(PlayerPrefs.GetInt("Equip") == 4)
            {
                
               for (int i = 0; i <= 3; i++)
                {
                item[i].SetActive(false);
                }
                item[4].SetActive(true);
               for (int i = 5; i <= 8; i++)
                {
                item[i].SetActive(false);
                }
            }
      else if(PlayerPrefs.GetInt("Equip") == 5)
            {
                
               for (int i = 0; i <= 4; i++)
                {
                item[i].SetActive(false);
                }
                item[5].SetActive(true);
               for (int i = 6; i <= 8; i++)
                {
                item[i].SetActive(false);
                }
            }
       else if(PlayerPrefs.GetInt("Equip") == 6)
            {
               for (int i = 0; i <= 5; i++)
                {
                item[i].SetActive(false);
                }
                item[6].SetActive(true);
                for (int i = 7; i <= 8; i++)
                {
                item[i].SetActive(false);
                }
            }
        else if(PlayerPrefs.GetInt("Equip") == 7)
            {
                for (int i = 0; i <= 6; i++)
                {
                item[i].SetActive(false);
                }
                item[7].SetActive(true);
                 
                    item[8].SetActive(false); 
                
            }
        else if(PlayerPrefs.GetInt("Equip") == 8)
            {
                for (int i = 0; i <= 7; i++)
                {
                item[i].SetActive(false);
                }
                item[8].SetActive(true);
                
            }
            else if(PlayerPrefs.GetInt("Equip") == 9)
            {
               for (int i = 0; i <= 8; i++)
                {
                item[i].SetActive(false);
                }
                
                

            }
            
	}

    private void Awake()
    {
    }
    private void Update()
    {
            // Polled every frame: coins, level, the timer's time left used by the time power-up,
            // and the stock counts read by Set.
            Money.text = MoneySystem.GetMoney().ToString();
            currentLevel = LevelSystem.GetCurrentLevel();
            test = GameObject.Find("_GM").GetComponent<TimerEE>().timeLeft;
            testvalskip = MoneySystem.GetTime();
            SKIPT.text = valSkip.ToString();
            HALFT.text = valHalf.ToString();
            TIMET.text = valTime.ToString();

            a = MoneySystem.GetSkip();
            b = MoneySystem.GetHalf();
            c = MoneySystem.GetTime();
            
            

    }

    public int a;
    public int b;
    public int c;

    /// <summary>
    /// x picks 1 skip, 2 half or 3 time; other values do nothing. A use needs a charge and hides
    /// the button until the next OnquestionLoad.
    /// </summary>
    public void buypowerup(int x)
    {
          switch(x)
        {
            case 1:
                if(valSkip > 0)
                    {
                        GameObject.Find("_GM").GetComponent<GMEE>().Skipquestion();
                        
                            valSkip = valSkip- 1;
                            // skipUsed, halfUsed and timeUsed gather uses as negative numbers that
                            // are written back to storage on quit or scene change.
                            skipUsed = skipUsed - 1;
                            
                            Skip.gameObject.SetActive(false);
                    }
                
                break;

            case 2:
            if(valHalf > 0)
                    {
                        GameObject.Find("_GM").GetComponent<GMEE>().half();
                        
                            valHalf = valHalf - 1;
                            halfUsed = halfUsed - 1;
                            Half.gameObject.SetActive(false);
                    }
                break;

            case 3:
            if(valTime > 0)
                    {
                        // Adds 10 minus the time left seen in the last Update, bringing the
                        // countdown back to about 10 s: with 3.5 s left it adds 6.5.
                        GameObject.Find("_GM").GetComponent<TimerEE>().Addtime(10 - test);
                        valTime = valTime - 1;
                        timeUsed = timeUsed - 1;
                        Time1.gameObject.SetActive(false);
                    }
                break;
        }
    }

    /// <summary>
    /// Counts are zero or negative, so adding them lowers the stored stock by the charges used.
    /// </summary>
    private void OnApplicationQuit()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    /// <summary>
    /// Same write-back as on quit; the counters are not cleared, so each call applies the full
    /// total again.
    /// </summary>
    public void SceneLoadSave()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    /// <summary>
    /// A button reappears only when its charge count for this run is above zero.
    /// </summary>
    public void OnquestionLoad()
    {
        if(valSkip>0)
            Skip.gameObject.SetActive(true);
        else
            Skip.gameObject.SetActive(false);
        if(valHalf>0)
            Half.gameObject.SetActive(true);
        else
            Half.gameObject.SetActive(false);
        if(valTime>0)
            Time1.gameObject.SetActive(true);
        else
            Time1.gameObject.SetActive(false);
    }
    public void Onquestionexit()
    {
        Skip.gameObject.SetActive(false);
        Half.gameObject.SetActive(false);
        Time1.gameObject.SetActive(false);
    }

    /// <summary>
    /// Caps each kind at 5: stock 7 gives 5 charges, stock 3 gives 3.
    /// </summary>
    public void Set()
    {
        if(a<=4)
            valSkip=a;
        else valSkip=5;
        if(b<=4)
            valHalf=b;
        else valHalf=5;
        if(c<=4)
            valTime=c;
        else valTime=5;
    }
}
