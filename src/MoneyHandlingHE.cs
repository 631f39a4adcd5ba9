/*
 * Shows the equipped item and manages the skip, half and time power-ups. Start shows the item
 * chosen by PlayerPrefs "Equip" and schedules Set. Update mirrors MoneySystem's stored counts into
 * a, b and c each frame, and Set later caps them at 5 into valSkip, valHalf and valTime.
 * buypowerup spends one power-up, records the use, and is undone for display by OnquestionLoad and
 * Onquestionexit, which show and hide the buttons. SceneLoadSave and OnApplicationQuit write the
 * recorded use back to MoneySystem.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyHandlingHE : MonoBehaviour
{
    [SerializeField]
    private Text Money;
    /// <summary>
    /// skipUsed, halfUsed and timeUsed hold how many of each power-up were used this run, as
    /// negative counts, written back to storage on scene change or quit.
    /// </summary>
    private int valueskip, valuehalf, skipUsed, halfUsed, timeUsed;
    [SerializeField]
    private Button Skip, Half, Time1;
    [SerializeField]
    private Text SKIPT, HALFT, TIMET;
    public int testvalskip, valSkip, valHalf, valTime;
    public GameObject[] item;
    public Button[] powerup;
    public int whatEq;
    public int currentLevel;
    public float test;
    public bool temp;
    public int a,b,c;

    // Use this for initialization
    // Work on the equipment
    void Start()
    {
        // Delayed one second so Update has filled a, b and c from MoneySystem; run right away, Set
        // would read them as 0.
        Invoke("Set",1);
        whatEq = PlayerPrefs.GetInt("Equip");
        // Values 0 to 8 show only item[Equip] and 9 hides all, so item needs at least nine
        // entries; any other value leaves the items as they are.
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

    // Update is called once per frame
    void Update()
    {
        Money.text = MoneySystem.GetMoney().ToString();
        currentLevel = LevelSystem.GetCurrentLevel();
        // Remaining question time, used by the time power-up below.
        test = GameObject.Find("_GM").GetComponent<TimerHE>().timeLeft;
        testvalskip = MoneySystem.GetTime();
        SKIPT.text = "" + valSkip;
        HALFT.text = "" + valHalf;
        TIMET.text = "" + valTime;
        a = MoneySystem.GetSkip();
        b = MoneySystem.GetHalf();
        c = MoneySystem.GetTime();
    }

    /// <summary>
    /// x selects the power-up: 1 skip, 2 half, 3 time. Each use hides its button, so one of each
    /// can be used per question.
    /// </summary>
    public void buypowerup(int x)
    {
        switch (x)
        {
            case 1:
                if (valSkip > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMHE>().Skipquestion();

                    valSkip = valSkip - 1;
                    skipUsed = skipUsed - 1;

                    Skip.gameObject.SetActive(false);

                }
                break;
            case 2:
                if (valHalf > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMHE>().half();
                    valHalf = valHalf - 1;
                    halfUsed = halfUsed - 1;

                    Half.gameObject.SetActive(false);
                }
                break;

            case 3:
                if (valTime > 0)
                {
                    // Passes 10 minus the remaining time, e.g. 6.5 when 3.5 seconds are left.
                    GameObject.Find("_GM").GetComponent<TimerHE>().Addtime(10 - test);

                    valTime = valTime - 1;
                    timeUsed = timeUsed - 1;
                    Time1.gameObject.SetActive(false);
                }
                break;
        }
    }
    void OnApplicationQuit()
    {
        // Quitting writes back the run's usage the same way a scene change does.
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
    /// Shows each power-up button only while at least one of that kind is left.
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
    /// Caps each count at 5, e.g. a stored 7 gives 5 and a stored 3 stays 3.
    /// </summary>
    public void Set()
    {
        if(a<=4)
        {
            valSkip = a;
        }
        else
        {
            valSkip = 5;
        }

         if(b<=4)
        {
            valHalf = b;
        }
        else
        {
            valHalf = 5;
        }

         if(c<=4)
        {
            valTime = c;
        }
        else
        {
            valTime = 5;
        }
    }



}
