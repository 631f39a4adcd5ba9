/*
 * Manages the in-round power-ups and the coin display. Start shows the single item chosen by the
 * Equip preference and, one second later, Set caps the Skip, Half and Time counts that Update
 * copies from MoneySystem. buypowerup spends one use, calls GMCA or TimerCA and hides the button,
 * while GMCA calls OnquestionLoad and Onquestionexit to show or hide the buttons for each
 * question. Uses are tallied as negative numbers and written back to MoneySystem on quit or
 * through SceneLoadSave.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyHandlingCA : MonoBehaviour
{
    [SerializeField]
    private Text Money;

    [SerializeField]
    private Button Skip;

    [SerializeField]
    private Button Half;

    [SerializeField]
    private Button Time1;

    [SerializeField]
    private Text SKIPT;
    [SerializeField]
    private Text HALFT;
    [SerializeField]
    private Text TIMET;

    private int valueskip = 0;
    private int valuehalf = 0;
    private int skipUsed;
    private int halfUsed;
    private int timeUsed;
    public int testvalskip;

    /// <summary>
    /// Uses left this session, each 0..5 after Set.
    /// </summary>
    public int valSkip, valHalf, valTime;

    /// <summary>
    /// Needs at least nine entries, indices 0..8, one per equip choice.
    /// </summary>
    public GameObject[] item;
    public Button[] powerup;

    public int whatEq;
    public int currentLevel;
    private void Start()
    {
        // Delayed one second so Update has copied MoneySystem's counts into a, b and c before Set
        // reads them.
        Invoke("Set", 1);

        // Equip 0..8 shows item[Equip] and hides the other eight; 9 hides all nine; any other
        // value leaves them as they are.
        whatEq = PlayerPrefs.GetInt("Equip");
        if (PlayerPrefs.GetInt("Equip") == 0)
        {
            
            item[0].SetActive(true);

            for (int i = 1; i <= 8; i++)
            {
                item[i].SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 1)
        {
            item[0].SetActive(false);

            item[1].SetActive(true);

            for (int i = 2; i <= 8; i++)
            {
                item[i].SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 2)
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
        else if (PlayerPrefs.GetInt("Equip") == 3)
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
        else if (PlayerPrefs.GetInt("Equip") == 4)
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
        else if (PlayerPrefs.GetInt("Equip") == 5)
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
        else if (PlayerPrefs.GetInt("Equip") == 6)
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
        else if (PlayerPrefs.GetInt("Equip") == 7)
        {
            for (int i = 0; i <= 6; i++)
            {
                item[i].SetActive(false);
            }

            item[7].SetActive(true);
            item[8].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Equip") == 8)
        {
            for (int i = 0; i <= 7; i++)
            {
                item[i].SetActive(false);
            }

            item[8].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Equip") == 9)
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

    public int a, b, c;
    public float test;

    public bool temp;
    // Update is called once per frame
    void Update()
    {
        Money.text = MoneySystem.GetMoney().ToString();

        currentLevel = LevelSystem.GetCurrentLevel();

        // Remaining time, read here for the Time power-up in buypowerup.
        test = GameObject.Find("_GM").GetComponent<TimerCA>().timeLeft;

        testvalskip = MoneySystem.GetTime();

        SKIPT.text = valSkip.ToString();
        HALFT.text = valHalf.ToString();
        TIMET.text = valTime.ToString();

        // Stored power-up counts, read each frame; Set turns them into the session counts.
        a = MoneySystem.GetSkip();
        b = MoneySystem.GetHalf();
        c = MoneySystem.GetTime();
    }

    /// <summary>
    /// x selects 1 Skip, 2 Half or 3 Time; each needs a use left, and hiding the button after use
    /// limits each power-up to once per question.
    /// </summary>
    public void buypowerup(int x)
    {
        switch (x)
        {
            case 1:
                if (valSkip > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMCA>().Skipquestion();
                    valSkip = valSkip - 1;
                    // skipUsed, halfUsed and timeUsed count down with each use and are passed to
                    // AddSkip, AddHalf and AddTime, so stored totals shrink by the number used. For
                    // example, two skips give AddSkip(-2).
                    skipUsed = skipUsed - 1;
                    Skip.gameObject.SetActive(false);
                }
                break;
            case 2:
                if (valHalf > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMCA>().half();
                    valHalf = valHalf - 1;
                    halfUsed = halfUsed - 1;
                    Half.gameObject.SetActive(false);

                   
                }
                break;
            case 3:
                if (valTime > 0)
                {
                    // Passes 10 minus the time left, so 3.5 seconds left gives Addtime(6.5).
                    GameObject.Find("_GM").GetComponent<TimerCA>().Addtime(10f - test);
                    valTime = valTime - 1;
                    timeUsed = timeUsed - 1;
                    Time1.gameObject.SetActive(false);

                    
                }
                break;
            default:
                break;
        }
    }

    private void OnApplicationQuit()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    /// <summary>
    /// Writes the tallies back for a scene change; OnApplicationQuit does the same on exit.
    /// </summary>
    public void SceneLoadSave()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    /// <summary>
    /// Shows each power-up button only when its count is above zero.
    /// </summary>
    public void OnquestionLoad()
    {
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

    /// <summary>
    /// Hides all three buttons when a question ends, so none shows between questions.
    /// </summary>
    public void Onquestionexit()
    {
        Skip.gameObject.SetActive(false);
        Half.gameObject.SetActive(false);
        Time1.gameObject.SetActive(false);
    }

    /// <summary>
    /// Caps each count at 5: stored values 0..4 pass through and anything larger becomes 5, so 7
    /// stored skips give 5.
    /// </summary>
    public void Set()
    {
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
