/*
 * Manages the skip, half and extra-time power-ups and shows the equipped item. Update copies the
 * coin, level, timer and stored power-up counts each frame, and Set, run one second after Start,
 * turns those counts into per-session limits. buypowerup spends a use, calls GMCH or TimerCH and
 * hides the button. OnquestionLoad and Onquestionexit show and hide the buttons around each
 * question. Uses are tallied as negative numbers and handed back to MoneySystem on quit or through
 * SceneLoadSave.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyHandlingCH : MonoBehaviour
{
    [SerializeField] private Text Money;
    [SerializeField] private Button Skip;
    [SerializeField] private Button Half;
    [SerializeField] private Button Time1;
    [SerializeField] private Text SKIPT;
    [SerializeField] private Text HALFT;
    [SerializeField] private Text TIMET;
    private int valueskip;
    private int valuehalf;
    public int testvalskip;
    public int valSkip;
    public int valHalf;
    public int valTime;
    public GameObject[] item;
    public Button[] powerup;
    /// <summary>
    /// Index read from the PlayerPrefs key Equip: 0..8 activates that one entry of item, and 9
    /// hides them all.
    /// </summary>
    public int whatEq; //equipped
    public int currentLevel;
    public float test;
    public bool temp;
    private int skipUsed;
    private int halfUsed;
    private int timeUsed;
    /// <summary>
    /// Copies of the MoneySystem skip, half and time counts. Update refreshes them every frame, and
    /// Set reads them.
    /// </summary>
    public int a;
    public int b;
    public int c;
    private void Start()
    {
        // Set reads a, b and c, which only Update fills. Start runs before the first Update, so
        // the one-second delay lets those copies be taken first.
        Invoke("Set", 1f);
        whatEq = PlayerPrefs.GetInt("Equip");

        // item needs at least nine entries. An Equip value outside 0..9 matches no branch and
        // leaves every item as it is.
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
    private void Update()
    {
        // These values are polled every frame, so the labels follow changes made elsewhere without
        // any event wiring.
        Money.text = MoneySystem.GetMoney().ToString();
        currentLevel = LevelSystem.GetCurrentLevel();
        // Seconds left on the TimerCH; the extra-time branch of buypowerup reads it.
        test = GameObject.Find("_GM").GetComponent<TimerCH>().timeLeft;
        testvalskip = MoneySystem.GetTime();
        SKIPT.text = valSkip.ToString();
        HALFT.text = valHalf.ToString();
        TIMET.text = valTime.ToString();
        a = MoneySystem.GetSkip();
        b = MoneySystem.GetHalf();
        c = MoneySystem.GetTime();
    }
    /// <summary>
    /// x selects the power-up: 1 is skip, 2 is half, 3 is time. Any other value, or a count of zero
    /// for the chosen power-up, does nothing.
    /// </summary>
    public void buypowerup(int x)
    {
        switch (x)
        {
            case 1:
                if (valSkip > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMCH>().Skipquestion();
                    valSkip = valSkip - 1;
                    // skipUsed, halfUsed and timeUsed count uses as negative numbers and are added
                    // to the stored totals on quit or save.
                    skipUsed = skipUsed - 1;
                    // Hiding the button limits each power-up to one use per question, until
                    // OnquestionLoad shows it again.
                    Skip.gameObject.SetActive(false);
                }
                break;
            case 2:
                if (valHalf > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMCH>().half();
                    valHalf = valHalf - 1;
                    halfUsed = halfUsed - 1;
                    Half.gameObject.SetActive(false);
                }
                break;
            case 3:
                if (valTime > 0)
                {
                    // Passes the gap up to 10 seconds; for example, with 3.5 seconds left it
                    // passes 6.5.
                    GameObject.Find("_GM").GetComponent<TimerCH>().Addtime(10 - test);
                    valTime = valTime - 1;
                    timeUsed = timeUsed - 1;
                    Time1.gameObject.SetActive(false);
                }
                break;
        }
    }
    private void OnApplicationQuit()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }
    public void SceneLoadSave()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }
    /// <summary>
    /// Shows each button only while its remaining count is above zero.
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
    public void Onquestionexit()
    {
        Skip.gameObject.SetActive(false);
        Half.gameObject.SetActive(false);
        Time1.gameObject.SetActive(false);
    }
    /// <summary>
    /// Caps each limit at 5. Counts of 0..4 are kept and anything above becomes 5; for example, 7
    /// stored skips allow 5 this session.
    /// </summary>
    public void Set()//set powerup limits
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
