/*
 * Manages the skip, half and extra-time powerups in the EA mode and shows the equipped item. Start
 * displays the item picked by the saved "Equip" preference and schedules Set one second later;
 * meanwhile Update copies the stored counts from MoneySystem into a, b and c every frame, so Set
 * caps values already read. buypowerup spends one charge for the round, calls GMEA or TimerEA on
 * "_GM", hides its button and lowers a use counter. SceneLoadSave and OnApplicationQuit pass those
 * counters to MoneySystem, and OnquestionLoad and Onquestionexit show and hide the buttons for
 * each question.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.Impl;
using JetBrains.Annotations;

public class MoneyHandlingEA : MonoBehaviour
{
    private int valueskip;
    private int valuehalf;

    /// <summary>
    /// These counters start at 0 and drop by one for each use, so after two skips skipUsed is -2
    /// when it is handed to MoneySystem.AddSkip.
    /// </summary>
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
    public float test;

    public bool temp;

    

    [SerializeField] private Text Money;


    [SerializeField] private Button Skip;
    [SerializeField] private Button Half;
    [SerializeField] private Button Time1;

    [SerializeField] private Text SKIPT;
    [SerializeField] private Text HALFT;
    [SerializeField] private Text TIMET;

    public int a, b, c;

    private void Start()
    {

        // The delay gives Update time to fill a, b and c from MoneySystem before Set reads them.
        Invoke("Set", 1f);
        

        whatEq = PlayerPrefs.GetInt("Equip");
        // Values 0 to 8 show only item[value] and hide the rest of item[0] to item[8]: Equip 3
        // hides 0 to 2 and 4 to 8. A value of 9 hides all of them, any other value changes
        // nothing, and item needs at least nine entries.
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
        Money.text = MoneySystem.GetMoney().ToString();

        currentLevel = LevelSystem.GetCurrentLevel();

        // Remaining question time, read each frame so the extra-time powerup can top the timer up
        // from it.
        test = GameObject.Find("_GM").GetComponent<TimerEA>().timeLeft;

        testvalskip = MoneySystem.GetTime();
        SKIPT.text = valSkip.ToString();
        HALFT.text = valHalf.ToString();
        TIMET.text = valTime.ToString();
        a = MoneySystem.GetSkip();
        b = MoneySystem.GetHalf();
        c = MoneySystem.GetTime();
    }

    public void buypowerup(int x)
    {
        // A case acts only when a charge is left; its button is hidden afterwards, so each powerup
        // is used at most once per question until OnquestionLoad shows it again. Values other than
        // 1 to 3 do nothing.
        switch (x)
        {
            case 1:
                if (valSkip > 0) {
                    GameObject.Find("_GM").GetComponent<GMEA>().Skipquestion();
                    valSkip = valSkip - 1;
                    skipUsed--;
                    Skip.gameObject.SetActive(false);
                }
                break;

            case 2:
                if (valHalf > 0) {
                    GameObject.Find("_GM").GetComponent<GMEA>().half();
                    valHalf = valHalf - 1;
                    halfUsed--;
                    Half.gameObject.SetActive(false);
                }
                break;

            case 3:
                if (valTime > 0) {
                    // Adding 10 minus the time left brings the timer back to 10 seconds: with 3.5
                    // left it adds 6.5.
                    GameObject.Find("_GM").GetComponent<TimerEA>().Addtime(10f - test);
                    valTime = valTime - 1;
                    timeUsed--;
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
    /// Passes the same counters as OnApplicationQuit, for when the scene is left through ENDEE's
    /// retry or main.
    /// </summary>
    public void SceneLoadSave()
    {
        MoneySystem.AddSkip(skipUsed);
        MoneySystem.AddHalf(halfUsed);
        MoneySystem.AddTime(timeUsed);
    }

    public void OnquestionLoad()
    {
        // A button appears only while its round charge is above zero.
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
        if(valTime > 0)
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
    /// Caps each round charge at 5: a stored count of 7 gives 5, a count of 3 stays 3, and a count
    /// of 5 stays 5.
    /// </summary>
    public void Set()
    {
        if(a <= 4)
        {
            valSkip = a;
        }
        else if(a > 4)
        {
            valSkip = 5;
        }
        if(b <= 4)
        {
            valHalf = b;
        }
        else if (b > 4)
        {
            valHalf = 5;
        }

        if (c <= 4)
        {
            valTime = c;
        }
        else if (c > 4)
        {
            valTime = 5;
        }

    }
}
