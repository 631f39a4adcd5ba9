/*
 * Manages the three question power-ups (skip, half and extra time) and the equipped item. Every
 * frame, Update mirrors the coin total and level, and copies the stored power-up counts into a, b
 * and c. Set, delayed one second after Start, caps those counts into this round's uses. buypowerup
 * spends a use, calls GMHH or TimerHH, hides that button and records the spend in skipUsed,
 * halfUsed and timeUsed, which OnApplicationQuit or SceneLoadSave pass to MoneySystem.
 * OnquestionLoad and Onquestionexit show or hide the buttons around each question.
 */
using UnityEngine;
using UnityEngine.UI;
public class MoneyHandlingHH : MonoBehaviour
{
    private int valueskip;
    private int valuehalf;
    private int skipUsed, halfUsed, timeUsed;
    public int testvalskip;
    /// <summary>
    /// Uses left this round; Set fills them and buypowerup decrements them.
    /// </summary>
    public int valSkip;
    public int valHalf;
    public int valTime;

    /// <summary>
    /// Equipped item objects, indexed 0 to 8 by the Equip preference; Start needs at least nine
    /// entries.
    /// </summary>
    public GameObject[] item;
    public Button[] powerup;
    public int whatEq;
    public int currentLevel;
    public float test;

    public bool temp;

    /// <summary>
    /// Stored power-up totals from MoneySystem, refreshed every frame by Update and read by Set.
    /// </summary>
    public int a, b, c;


    //For Ui=text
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


    void Start()
    {
        // Set reads a, b and c, which Update fills from MoneySystem; the one-second delay lets
        // Update run first.
        base.Invoke("Set", 1f);
        whatEq = PlayerPrefs.GetInt("Equip");
        // Equip 0 to 8 activates that one item and hides the other eight, so Equip 3 shows item 3
        // and hides items 0 to 2 and 4 to 8. Equip 9 hides all nine, and any other value leaves
        // the items as the scene set them.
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

    void Update()
    {
        Money.text = MoneySystem.GetMoney().ToString();
        currentLevel = LevelSystem.GetCurrentLevel();
        // Remaining seconds, copied each frame so the time power-up can refill the timer.
        test = GameObject.Find("_GM").GetComponent<TimerHH>().timeLeft;
        testvalskip = MoneySystem.GetTime();
        SKIPT.text = valSkip.ToString();
        HALFT.text = valHalf.ToString();
        TIMET.text = valTime.ToString();
        a = MoneySystem.GetSkip();
        b = MoneySystem.GetHalf();
        c = MoneySystem.GetTime();
    }
    /// <summary>
    /// x = 1 skips, 2 halves and 3 adds time. Each acts only while a use remains and hides its
    /// button, so it works once per question until OnquestionLoad shows it again.
    /// </summary>
    public void buypowerup(int x)
    {
        switch (x)
        {
            case 1:
                {
                    if (valSkip > 0)
                    {
                        GameObject.Find("_GM").GetComponent<GMHH>().Skipquestion();
                        valSkip = valSkip - 1;
                        // skipUsed, halfUsed and timeUsed only go down, recording usage as negative
                        // deltas to write back on exit or scene change.
                        skipUsed = skipUsed - 1;

                        Skip.gameObject.SetActive(false);
                    }
                }
                break;
            case 2:
                {
                    if (valHalf > 0)
                    {
                        GameObject.Find("_GM").GetComponent<GMHH>().half();
                        valHalf = valHalf - 1;
                        halfUsed = halfUsed - 1;

                        Half.gameObject.SetActive(false);
                    }
                }
                break;
            case 3:
                {
                    if (valTime > 0)
                    {
                        // Adds 10 minus the remaining time, which brings timeLeft back to 10: with
                        // 3.2 s left it adds 6.8. The 10 matches the totaltime that TimerHH.Start
                        // sets.
                        GameObject.Find("_GM").GetComponent<TimerHH>().Addtime(10 - test);
                        valTime = valTime - 1;
                        timeUsed = timeUsed - 1;

                        Time1.gameObject.SetActive(false);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Writes the negative usage deltas into MoneySystem's stored counts; SceneLoadSave does the
    /// same when the scene changes.
    /// </summary>
    void OnApplicationQuit()
    {
        //powerup
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    public void SceneLoadSave()
    {
        //exit
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    /// <summary>
    /// A button is offered only while its round count is above zero.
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
    /// Counts of 4 or less are used as they are, and anything larger becomes 5: a stored 7 gives 5
    /// uses this round, and a stored 3 gives 3.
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
