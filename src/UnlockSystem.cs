/*
 * Keeps the player's unlock progress as integer counters: nine level tiers, an ending flag and
 * nine equipment items. All access goes through static methods that reach one component via the
 * instance property, which finds the object named "UnlockSystem" or creates it. Start adds the
 * saved PlayerPrefs values into the fields, makes sure the first tier is open, and starts a
 * coroutine that writes every counter back every saveInterval seconds. Any counter value of 1 or
 * more counts as unlocked, and Clear zeroes them all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnlockSystem : MonoBehaviour
{
    /// <summary>
    /// Cached component behind the instance property; Start assigns it so that static calls made
    /// during loading use this object.
    /// </summary>
    private static UnlockSystem _instance;

    /// <summary>
    /// Tier counters, where a value of 1 or more means unlocked. Repeated unlock calls keep adding,
    /// so values can exceed 1.
    /// </summary>
    public int unlockEE;
    public int unlockEA;
    public int unlockEH;
    public int unlockHE;
    public int unlockHA;
    public int unlockHH;
    public int unlockCE;
    public int unlockCA;
    public int unlockCH;
    public int unlockEnd;
    /// <summary>
    /// Ownership counters for equipment; Equip1 to Equip9 correspond to indices 0 to 8 in
    /// UnlockEquipment and equipstatus.
    /// </summary>
    public int Equip1;
    public int Equip2;
    public int Equip3;
    public int Equip4;
    public int Equip5;
    public int Equip6;
    public int Equip7;
    public int Equip8;
    public int Equip9;

    /// <summary>
    /// Seconds between autosaves in SaveUnlock, measured in scaled game time.
    /// </summary>
    public float saveInterval = 0.5f;
    /// <summary>
    /// Lazy lookup. It returns the cached component; failing that, the component on a scene object
    /// named "UnlockSystem", adding one if the object lacks it; failing that, a new object with
    /// that name and a fresh component. A newly added component runs its own Start later, which
    /// loads the saved values into it.
    /// </summary>
    private static UnlockSystem instance
    {
        get
        {
            if (_instance == null)
            {
                if (GameObject.Find("UnlockSystem"))
                {
                    GameObject unlockSystemGameObj = GameObject.Find("UnlockSystem");
                    if (unlockSystemGameObj.GetComponent<UnlockSystem>())
                    {
                        _instance = unlockSystemGameObj.GetComponent<UnlockSystem>();
                    }
                    else
                    {
                        _instance = unlockSystemGameObj.AddComponent<UnlockSystem>();
                    }
                }
                else
                {
                    GameObject newInstanceOfGameObj = new GameObject();
                    newInstanceOfGameObj.name = "UnlockSystem";
                    _instance = newInstanceOfGameObj.AddComponent<UnlockSystem>();
                }
            }

            return _instance;
        }
        set { _instance = value; }
    }


    void Start()
    {
        // Naming the object lets the instance property find it. Assigning _instance before the
        // loads below keeps those static calls from creating a second component.
        this.gameObject.name = "UnlockSystem";
        _instance = this;
        // Each loaded value is added to the field's serialized value rather than replacing it; a
        // missing key reads as 0 and adds nothing.
        UnlockEE(PlayerPrefs.GetInt("ElemEasyUnlock", 0));
        UnlockEA(PlayerPrefs.GetInt("ElemAveUnlock", 0));
        UnlockEH(PlayerPrefs.GetInt("ElemDifUnlock", 0));
        UnlockHE(PlayerPrefs.GetInt("HighEasyUnlock", 0));
        UnlockHA(PlayerPrefs.GetInt("HighAveUnlock", 0));
        UnlockHH(PlayerPrefs.GetInt("HighDifUnlock", 0));
        UnlockCE(PlayerPrefs.GetInt("CollEasyUnlock", 0));
        UnlockCA(PlayerPrefs.GetInt("CollAveUnlock", 0));
        UnlockCH(PlayerPrefs.GetInt("CollHardUnlock", 0));
        UnlockEnd(PlayerPrefs.GetInt("Endingscene", 0));
        Equipment1(PlayerPrefs.GetInt("Equip1Unlock", 0));
        Equipment2(PlayerPrefs.GetInt("Equip2Unlock", 0));
        Equipment3(PlayerPrefs.GetInt("Equip3Unlock", 0));
        Equipment4(PlayerPrefs.GetInt("Equip4Unlock", 0));
        Equipment5(PlayerPrefs.GetInt("Equip5Unlock", 0));
        Equipment6(PlayerPrefs.GetInt("Equip6Unlock", 0));
        Equipment7(PlayerPrefs.GetInt("Equip7Unlock", 0));
        Equipment8(PlayerPrefs.GetInt("Equip8Unlock", 0));
        Equipment9(PlayerPrefs.GetInt("Equip9Unlock", 0));

        // Opens the first tier on a fresh save: with no stored key it loads 0 and is raised to 1
        // here.
        if (instance.unlockEE == 0)
        {
            UnlockEE(1);
        }
        // Autosave starts after loading, so its first write already holds the loaded values.
        StartCoroutine("SaveUnlock");
    }

    /// <summary>
    /// Infinite loop that copies every counter to its PlayerPrefs key after each wait; it ends only
    /// when its GameObject is deactivated or destroyed. It does not call PlayerPrefs.Save, so disk
    /// writes depend on another Save call or on application quit.
    /// </summary>
    public IEnumerator SaveUnlock()
    {
        while (true)
        {
            // Because the wait comes first, nothing is written during the first saveInterval
            // seconds. WaitForSeconds uses scaled time, so saving stalls while Time.timeScale is
            // 0.
            yield return new WaitForSeconds(saveInterval);
            PlayerPrefs.SetInt("ElemEasyUnlock", instance.unlockEE);
            PlayerPrefs.SetInt("ElemAveUnlock", instance.unlockEA);
            PlayerPrefs.SetInt("ElemDifUnlock", instance.unlockEH);
            PlayerPrefs.SetInt("HighEasyUnlock", instance.unlockHE);
            PlayerPrefs.SetInt("HighAveUnlock", instance.unlockHA);
            PlayerPrefs.SetInt("HighDifUnlock", instance.unlockHH);
            PlayerPrefs.SetInt("CollEasyUnlock", instance.unlockCE);
            PlayerPrefs.SetInt("CollAveUnlock", instance.unlockCA);
            PlayerPrefs.SetInt("CollHardUnlock", instance.unlockCH);
            PlayerPrefs.SetInt("Endingscene", instance.unlockEnd);
            PlayerPrefs.SetInt("Equip1Unlock", instance.Equip1);
            PlayerPrefs.SetInt("Equip2Unlock", instance.Equip2);
            PlayerPrefs.SetInt("Equip3Unlock", instance.Equip3);
            PlayerPrefs.SetInt("Equip4Unlock", instance.Equip4);
            PlayerPrefs.SetInt("Equip5Unlock", instance.Equip5);
            PlayerPrefs.SetInt("Equip6Unlock", instance.Equip6);
            PlayerPrefs.SetInt("Equip7Unlock", instance.Equip7);
            PlayerPrefs.SetInt("Equip8Unlock", instance.Equip8);
            PlayerPrefs.SetInt("Equip9Unlock", instance.Equip9);
        }
    }

    /// <summary>
    /// Maps Value 1 to 9 onto the nine tier counters in field order (1 is unlockEE, 9 is unlockCH)
    /// and adds 1; unlockEnd cannot be reached here. Any other value changes nothing, and the
    /// result is true in every case.
    /// </summary>
    public static bool Unlock(int Value)
    {
        switch (Value)
        {
            case 1:
                UnlockEE(1);
                return true;
            case 2:
                UnlockEA(1);
                return true;
            case 3:
                UnlockEH(1);
                return true;
            case 4:
                UnlockHE(1);
                return true;
            case 5:
                UnlockHA(1);
                return true;
            case 6:
                UnlockHH(1);
                return true;
            case 7:
                UnlockCE(1);
                return true;
            case 8:
                UnlockCA(1);
                return true;
            case 9:
                UnlockCH(1);
                return true;
        }
        return true;
    }

    /// <summary>
    /// Maps index 0 to 8 onto Equip1 to Equip9 and adds 1. Out-of-range indices change nothing and
    /// still return true. Shop.buyequip passes these same 0-based indices.
    /// </summary>
    public static bool UnlockEquipment(int Value)
    {
        switch (Value)
        {
            case 0:
                Equipment1(1);
                return true;
            case 1:
                Equipment2(1);
                return true;
            case 2:
                Equipment3(1);
                return true;
            case 3:
                Equipment4(1);
                return true;
            case 4:
                Equipment5(1);
                return true;
            case 5:
                Equipment6(1);
                return true;
            case 6:
                Equipment7(1);
                return true;
            case 7:
                Equipment8(1);
                return true;
            case 8:
                Equipment9(1);
                return true;
        }
        return true;
    }
    /// <summary>
    /// Collapses a counter into 0 or 1: 1 when the item's counter is at least 1, otherwise 0. For
    /// example, Equip3 at 2 after two purchases gives equipstatus(2) = 1, and an index outside 0 to
    /// 8 gives 0.
    /// </summary>
    public static int equipstatus(int Value)
    {
        switch (Value)
        {
            case 0:
                if (instance.Equip1 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 1:
                if (instance.Equip2 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 2:
                if (instance.Equip3 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 3:
                if (instance.Equip4 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 4:
                if (instance.Equip5 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 5:
                if (instance.Equip6 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 6:
                if (instance.Equip7 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 7:
                if (instance.Equip8 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            case 8:
                if (instance.Equip9 >= 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }

        }
        return 0;

    }


    /// <summary>
    /// These getters return the raw counters, which can be above 1 after repeated unlocks.
    /// </summary>
    public static int GetEE()
    {
        return instance.unlockEE;
    }
    public static int GetEA()
    {
        return instance.unlockEA;
    }
    public static int GetEH()
    {
        return instance.unlockEH;
    }
    public static int GetHE()
    {
        return instance.unlockHE;
    }
    public static int GetHA()
    {
        return instance.unlockHA;
    }
    public static int GetHH()
    {
        return instance.unlockHH;
    }
    public static int GetCE()
    {
        return instance.unlockCE;
    }
    public static int GetCA()
    {
        return instance.unlockCA;
    }
    public static int GetCH()
    {
        return instance.unlockCH;
    }
    public static int GetEnd()
    {
        return instance.unlockEnd;
    }
    /// <summary>
    /// Each adds amount to one counter with no upper bound; Start passes the saved values and the
    /// unlock methods pass 1.
    /// </summary>
    public static void UnlockEE(int amount)
    {
        instance.unlockEE += amount;
    }
    public static void UnlockEA(int amount)
    {
        instance.unlockEA += amount;
    }
    public static void UnlockEH(int amount)
    {
        instance.unlockEH += amount;
    }
    public static void UnlockHE(int amount)
    {
        instance.unlockHE += amount;
    }
    public static void UnlockHA(int amount)
    {
        instance.unlockHA += amount;
    }
    public static void UnlockHH(int amount)
    {
        instance.unlockHH += amount;
    }
    public static void UnlockCE(int amount)
    {
        instance.unlockCE += amount;
    }
    public static void UnlockCA(int amount)
    {
        instance.unlockCA += amount;
    }
    public static void UnlockCH(int amount)
    {
        instance.unlockCH += amount;
    }
    public static void UnlockEnd(int amount)
    {
        instance.unlockEnd += amount;
    }
    /// <summary>
    /// Equipment counterparts of the tier adders; UnlockEquipment reaches them by 0-based index.
    /// </summary>
    public static void Equipment1(int amount)
    {
        instance.Equip1 += amount;
    }
    public static void Equipment2(int amount)
    {
        instance.Equip2 += amount;
    }
    public static void Equipment3(int amount)
    {
        instance.Equip3 += amount;
    }
    public static void Equipment4(int amount)
    {
        instance.Equip4 += amount;
    }
    public static void Equipment5(int amount)
    {
        instance.Equip5 += amount;
    }
    public static void Equipment6(int amount)
    {
        instance.Equip6 += amount;
    }
    public static void Equipment7(int amount)
    {
        instance.Equip7 += amount;
    }
    public static void Equipment8(int amount)
    {
        instance.Equip8 += amount;
    }
    public static void Equipment9(int amount)
    {
        instance.Equip9 += amount;
    }

    /// <summary>
    /// Raw counter for item index 1 in Shop's 0-based numbering.
    /// </summary>
    public static int getequip2()
    {
        return instance.Equip2;
    }

    /// <summary>
    /// Zeroes every counter in memory by subtracting each from itself, then sets the first tier
    /// back to 1 as Start does. PlayerPrefs receive these values at the next autosave.
    /// </summary>
    public static void Clear()
    {
        instance.unlockEE -= instance.unlockEE;
        // Reopens the first tier right after zeroing it, so a cleared save still starts with one
        // tier available.
        UnlockEE(1);
        instance.unlockEA -= instance.unlockEA;
        instance.unlockEH -= instance.unlockEH;
        instance.unlockHE -= instance.unlockHE;
        instance.unlockHA -= instance.unlockHA;
        instance.unlockHH -= instance.unlockHH;
        instance.unlockCE -= instance.unlockCE;
        instance.unlockCA -= instance.unlockCA;
        instance.unlockCH -= instance.unlockCH;
        instance.unlockEnd -= instance.unlockEnd;
        instance.Equip1 -= instance.Equip1;
        instance.Equip2 -= instance.Equip2;
        instance.Equip3 -= instance.Equip3;
        instance.Equip4 -= instance.Equip4;
        instance.Equip5 -= instance.Equip5;
        instance.Equip6 -= instance.Equip6;
        instance.Equip7 -= instance.Equip7;
        instance.Equip8 -= instance.Equip8;
        instance.Equip9 -= instance.Equip9;
    }
    
}
