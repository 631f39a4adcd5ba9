/*
 * Update copies the MoneySystem balance and power-up counts into the labels and into a, b and c
 * each frame. Start shows the outfit saved under the "Equip" preference and schedules Set a second
 * later, which turns those counts into allowances for the run capped at 5. OnquestionLoad shows
 * each power-up button that still has uses, buypowerup spends one and triggers the GMCE or TimerCE
 * effect, and Onquestionexit hides all three. Uses are tallied as negatives and written back to
 * MoneySystem on quit or through SceneLoadSave.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the in-run power-up buttons and shows the equipped outfit. Stock counts come from
/// MoneySystem, and per-run usage is kept in skipUsed, halfUsed and timeUsed until saved back.
/// </summary>
public class MoneyHandlingCE : MonoBehaviour
{
    // Start is called before the first frame update

    private int valueskip;
    private int valuehalf;

    private int skipUsed, halfUsed, timeUsed;

    public int testvalskip;
    public int valSkip, valHalf, valTime;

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

    public GameObject[] item;

    public Button[] powerup;

    /// <summary>
    /// Copy of the "Equip" preference read in Start.
    /// </summary>
    public int whatEq;

    public int currentLevel;

    public float test;
    public bool temp;

    public int a, b, c;
    void Start()
    {
        // a, b and c are filled by Update, so the one-second delay lets them hold the MoneySystem
        // counts before Set reads them.
        Invoke("Set", 1f);

        whatEq = PlayerPrefs.GetInt("Equip");

        // Equip 0 to 8 activates only item[Equip] among item[0] to item[8], 9 hides all nine, and
        // other values leave them as they are; item needs at least nine entries, and Equip 3 shows
        // just item[3].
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

        // Time left on the TimerCE countdown, used by the time power-up.
        test = GameObject.Find("_GM").GetComponent<TimerCE>().timeLeft;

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


        // 1 is skip, 2 is half and 3 is time, and other values do nothing; each needs a use left,
        // spends one and hides its button until OnquestionLoad shows it again.
        switch (x)
        {

            case 1:
                //skip powerup
                if (valSkip > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMCE>().Skipquestion();
                    valSkip = valSkip - 1;
                    // skipUsed, halfUsed and timeUsed count uses as negatives, and SceneLoadSave or
                    // OnApplicationQuit adds them to the stored totals. Two skips give
                    // skipUsed = -2.
                    skipUsed = skipUsed - 1;
                    Skip.gameObject.SetActive(false);

                }
                break;

            case 2:

                if (valHalf > 0)
                {
                    GameObject.Find("_GM").GetComponent<GMCE>().half();
                    valHalf = valHalf - 1;
                    halfUsed = halfUsed - 1;
                    Half.gameObject.SetActive(false);
                }
                break;

            case 3:
                //time freeze powerup
                if (valTime > 0)
                {

                    // Adds 10 minus the time left as of the last Update, bringing TimerCE back to
                    // about its full 10 seconds: 3.2 left adds 6.8.
                    GameObject.Find("_GM").GetComponent<TimerCE>().Addtime(10 - test);
                    valTime = valTime - 1;
                    timeUsed = timeUsed - 1;
                    Time1.gameObject.SetActive(false);
                }
                break;

        }

    }



    void OnApplicationQuit()
    {
        // Adding the negative tallies lowers the stored counts by the uses spent this run.
        MoneySystem.AddSkip(skipUsed);

        MoneySystem.AddHalf(halfUsed);

        MoneySystem.AddTime(timeUsed);
    }


    /// <summary>
    /// Scene changes call this before loading. Calling it twice would subtract the same usage
    /// twice, because skipUsed, halfUsed and timeUsed are not cleared here.
    /// </summary>
    public void SceneLoadSave()
    {
        MoneySystem.AddSkip(skipUsed);

        MoneySystem.AddHalf(halfUsed);

        MoneySystem.AddTime(timeUsed);
    }

    public void OnquestionLoad()
    {
        // A button shows only while its allowance is above zero, so a spent power-up stays hidden.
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

        //powerup left out of total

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
