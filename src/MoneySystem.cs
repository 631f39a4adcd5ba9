/*
 * Holds money and three counts (Timep, Skipp, Halfp) in one shared component that other code
 * reaches through static methods. It loads them from PlayerPrefs at start and saves them on a
 * timer. The instance property finds or creates a GameObject named MoneySystem, so static calls
 * work before Start. Purchases go through BuyItem for a plain cost or through BuyPP for fixed
 * bundles that trade money for five of one count.
 */
using UnityEngine;
using System.Collections;

public class MoneySystem : MonoBehaviour
{
    static MoneySystem _instance;

    public int money;
    public int Timep;
    public int Skipp;
    public int Halfp;
    //every x seconds at runtime
    public float saveInterval;

    /// <summary>
    /// Same lookup as LevelSystem: the cached component, then the named GameObject (adding the
    /// component if missing), otherwise a new object.
    /// </summary>
    static MoneySystem instance
    {
        get
        {
            if (_instance == null)
            {
                if (GameObject.Find("MoneySystem"))
                {
                    GameObject moneySystemGameObj = GameObject.Find("MoneySystem");
                    if (moneySystemGameObj.GetComponent<MoneySystem>())
                    {
                        //if the GameObject has the script already attached, then assign it
                        _instance = moneySystemGameObj.GetComponent<MoneySystem>();
                    }
                    else
                    {
                        //if the GameObject doesn't have the script already attached, then add it and assign it
                        _instance = moneySystemGameObj.AddComponent<MoneySystem>();
                    }
                }
                else
                {
                    GameObject newInstanceOfGameObj = new GameObject();
                    newInstanceOfGameObj.name = "MoneySystem";
                    _instance = newInstanceOfGameObj.AddComponent<MoneySystem>();
                }
            }
            return _instance;
        }
        set { _instance = value; }
    }

    // Use this for initialization
    void Start()
    {
        gameObject.name = "MoneySystem";
        _instance = this;
        // The saved values are added, so any amounts already set in the Inspector end up on top of
        // them.
        AddMoney(PlayerPrefs.GetInt("MoneySave", 0));
        AddTime(PlayerPrefs.GetInt("TimePSave", 0));
        AddSkip(PlayerPrefs.GetInt("SkipPSave", 0));
        AddHalf(PlayerPrefs.GetInt("HalfPSave", 0));
        StartCoroutine("SaveMoney");
    }

    public IEnumerator SaveMoney()
    {
        while (true)
        {
            // Unlike LevelSystem, each tick also calls PlayerPrefs.Save to write the values to
            // disk.
            yield return new WaitForSeconds(saveInterval);
            PlayerPrefs.SetInt("MoneySave", instance.money);
            PlayerPrefs.SetInt("TimePSave", instance.Timep);
            PlayerPrefs.SetInt("SkipPSave", instance.Skipp);
            PlayerPrefs.SetInt("HalfPSave", instance.Halfp);
            PlayerPrefs.Save();
        }

    }

    /// <summary>
    /// Spends only if the balance stays at or above zero. Example: money 12, cost 10 gives money 2
    /// and returns true; money 4, cost 5 returns false and leaves money unchanged.
    /// </summary>
    public static bool BuyItem(int cost)
    { 

        if (instance.money - cost >= 0)
        {
            instance.money -= cost;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Choice 1 spends 250 for 5 Timep, choice 2 spends 500 for 5 Halfp and choice 3 spends 750 for
    /// 5 Skipp. For choices 1–3 the result is true whether or not the money was enough; any other
    /// choice returns false.
    /// </summary>
    public static bool BuyPP(int choi)
    {

        switch (choi)
        {
            case (1):
                int cost = 250;
                if (instance.money - cost >= 0)
                {
                    instance.money -= cost;
                    AddTime(5);
                }
                return true;
            case (2):
                cost = 500;
                if (instance.money - cost >= 0)
                {
                    instance.money -= cost;
                    AddHalf(5);
                }
                return true;
            case (3):
                cost = 750;
                if (instance.money - cost >= 0)
                {
                    instance.money -= cost;
                    AddSkip(5);
                }
                return true;
            default:
                return false;
        }

    }


    public static int GetMoney()
    {
        return instance.money;
    }

    public static int GetSkip()
    {
        return instance.Skipp;
    }
    public static int GetHalf()
    {
        return instance.Halfp;
    }
    public static int GetTime()
    {
        return instance.Timep;
    }
    public static void AddMoney(int amount)
    {
        instance.money += amount;
    }
    public static void AddSkip(int amount)
    {
        instance.Skipp += amount;
    }
    public static void AddHalf(int amount)
    {
        instance.Halfp += amount;
    }
    public static void AddTime(int amount)
    {
        instance.Timep += amount;
    }
    /// <summary>
    /// The Rep methods overwrite a count instead of adding to it.
    /// </summary>
    public static void RepSkip(int amount)
    {
        instance.Skipp = amount;
    }
    public static void RepHalf(int amount)
    {
        instance.Halfp = amount;
    }
    public static void RepTime(int amount)
    {
        instance.Timep = amount;
    }
    /// <summary>
    /// Zeroes money only; the three counts keep their values.
    /// </summary>
    public static void ClearMoney()
    {
        instance.money = instance.money - instance.money;
    }
}
