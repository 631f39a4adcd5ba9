/*
 * Manages the quiz power-ups and the coin display. Start shows the item chosen by the stored
 * "Equip" preference and schedules Set, which copies the stored Skip, Half and Time counts, capped
 * at 5, into valSkip, valHalf and valTime. GMHA calls OnquestionLoad to show the buttons whose
 * counts are above zero and Onquestionexit to hide them. buypowerup spends one use and calls GMHA
 * or TimerHA. Uses are totalled as negative numbers and written back to MoneySystem by
 * OnApplicationQuit or SceneLoadSave.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MoneyHandlingHA : MonoBehaviour
{

    [SerializeField]
    Text Money;
    [SerializeField]
    private Button Skip, Half, Time1;
    int valueskip, valuehalf;
    [SerializeField]
    private Text SKIPT, HALFT, TIMET;
    int skipUsed, halfUsed, timeUsed;
    public int testvalskip;
    public int valSkip,valHalf,valTime;
    /// <summary>
    /// Must hold at least nine entries, because Start touches indices 0 to 8.
    /// </summary>
    public GameObject[] item;
    public Button[] powerup;
    public int whatEq;
    public int currentLevel;
    public float test;
    public bool temp;
    public int a, b, c;
    void Start()
    {
        // Set reads a, b and c, which Update copies from MoneySystem. After one second those
        // copies are filled, instead of holding the values from before the first frame.
        Invoke("Set",1f);
        whatEq = PlayerPrefs.GetInt("Equip");
        // Equip 0 to 8 shows item[n] and hides the other eight; for example, Equip 3 turns off 0
        // to 2 and 4 to 8. Equip 9 hides all nine, and any other value changes nothing. A missing
        // key reads 0, so item[0] is shown.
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
   
    void Awake()
    {

    }
    
    /// <summary>
    /// Runs every frame. The counters show the capped counts for this session, which buypowerup
    /// lowers, not the stored totals.
    /// </summary>
    void Update()
    {
        Money.text = MoneySystem.GetMoney().ToString();
        currentLevel= LevelSystem.GetCurrentLevel();
        // Holds the time left as of the last frame; buypowerup case 3 reads it.
        test = GameObject.Find("_GM").GetComponent<TimerHA>().timeLeft;
        testvalskip = MoneySystem.GetTime();
        SKIPT.text = valSkip.ToString();
        HALFT.text = valHalf.ToString();
        TIMET.text = valTime.ToString();
        a = MoneySystem.GetSkip();
        b = MoneySystem.GetHalf();
        c = MoneySystem.GetTime();
    }
    /// <summary>
    /// x is 1 for skip, 2 for half and 3 for time; any other value does nothing. Each use hides its
    /// button, so a power-up can be used at most once per question, until OnquestionLoad shows it
    /// again.
    /// </summary>
    public void buypowerup(int x)
    {
        switch (x)
        {
            case 1:
                if (valSkip > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMHA>().Skipquestion();
                    valSkip--;
                    // skipUsed, halfUsed and timeUsed collect this session's use as negative
                    // counts, written back to MoneySystem on quit or scene save.
                    skipUsed--;
                    Skip.gameObject.SetActive(false);
                }
                break;
            case 2:
                if (valHalf > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMHA>().half();
                    valHalf--;
                    halfUsed--;
                    Half.gameObject.SetActive(false);
                }
                break;
            case 3:
                if (valTime>0)
                {
                    // Tops the timer back up to about 10 s: with 3.2 s left it adds 6.8.
                    GameObject.Find("_GM").GetComponent<TimerHA>().Addtime(10 - test);
                    valTime--;
                    timeUsed--;
                    Time1.gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// For example, two skips used this session give AddSkip(-2).
    /// </summary>
    void OnApplicationQuit()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }
    /// <summary>
    /// Performs the same write-back as on quit, for use when the scene changes.
    /// </summary>
    public void SceneLoadSave()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }
    /// <summary>
    /// Each button is shown only while its count is above zero.
    /// </summary>
    public void OnquestionLoad()
    {
        if (valSkip>0)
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
    /// <summary>
    /// Counts up to 4 are kept and anything larger becomes 5: a = 7 gives valSkip 5, while a = 3
    /// gives 3. Negative values pass through unchanged.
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
