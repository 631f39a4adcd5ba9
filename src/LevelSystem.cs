/*
 * Keeps the player's experience and level in one shared component that other code reaches through
 * static methods. It loads these values from PlayerPrefs at start and writes them back on a timer.
 * The lazy instance property finds or creates a GameObject named LevelSystem, so any static call
 * works even before Start has run. Start loads the saved values and falls back to a 150 experience
 * cap and a 20 level cap. It then starts the SaveLevel loop, which on each tick stores the four
 * values and tries one level-up.
 */
using UnityEngine;
using System.Collections;

public class LevelSystem : MonoBehaviour
{
    /// <summary>
    /// Backing field for the instance property; Start overwrites it with the scene's own component.
    /// </summary>
    static LevelSystem _instance;

    public int currentExp;
    public int maxExp;

    public int currentLevel;
    public int lastLevel;
    public int maxLevel;

    //every x seconds at runtime
    public float saveInterval = 0.5f;

    /// <summary>
    /// Lookup order: the cached component, then a GameObject named LevelSystem (reusing its
    /// component or adding one), then a newly created object with that name. GameObject.Find only
    /// sees active objects.
    /// </summary>
    static LevelSystem instance
    {
        get
        {
            if (_instance == null)
            {
                if (GameObject.Find("LevelSystem"))
                {
                    GameObject levelSystemGameObj = GameObject.Find("LevelSystem");
                    if (levelSystemGameObj.GetComponent<LevelSystem>())
                    {
                        //if the GameObject has the script already attached, then assign it
                        _instance = levelSystemGameObj.GetComponent<LevelSystem>();
                    }
                    else
                    {
                        //if the GameObject doesn't have the script already attached, then add it and assign it
                        _instance = levelSystemGameObj.AddComponent<LevelSystem>();
                    }
                }
                else
                {
                    GameObject newInstanceOfGameObj = new GameObject();
                    newInstanceOfGameObj.name = "LevelSystem";
                    _instance = newInstanceOfGameObj.AddComponent<LevelSystem>();
                }
            }
            return _instance;
        }
        set { _instance = value; }
    }

    void Start()
    {
        gameObject.name = "LevelSystem";
        _instance = this;
        // The Add methods add to whatever the fields already hold, so saved values are summed with
        // any values set on the component in the Inspector.
        AddCurrentExp(PlayerPrefs.GetInt("currentExpSave", 0));
        AddMaxExp(PlayerPrefs.GetInt("maxExpSave", 0));
        AddCurrentLevel(PlayerPrefs.GetInt("currentLevelSave", 0));
        AddMaxLevel(PlayerPrefs.GetInt("maxLevelSave", 0));
        // Zero means nothing was saved, or the cap was saved as zero; a first run therefore ends
        // with maxExp 150 and maxLevel 20.
        if (instance.maxExp == 0)
        {
            AddMaxExp(150);
        }

        if (instance.maxLevel == 0)
        {
            AddMaxLevel(20);
        }

        StartCoroutine("SaveLevel");
    }

    public IEnumerator SaveLevel()
    {
        while (true)
        {
            yield return new WaitForSeconds(saveInterval);
            PlayerPrefs.SetInt("currentExpSave", instance.currentExp);
            PlayerPrefs.SetInt("maxExpSave", instance.maxExp);
            PlayerPrefs.SetInt("currentLevelSave", instance.currentLevel);
            PlayerPrefs.SetInt("maxLevelSave", instance.maxLevel);
            // Level-ups happen only here, one per tick, so a large gain such as 15000 experience
            // is worked off over many ticks.
            Levelup(1);

        }

    }

    /// <summary>
    /// Uses up one level's worth of experience when currentExp has reached maxExp and the level cap
    /// isn't reached. Example: exp 170, max 150, level 3 gives exp 20, max 250, level 4 and returns
    /// true. It returns false and changes nothing when exp is below max or when level equals
    /// maxLevel.
    /// </summary>
    public static bool Levelup(int levelupvalue)
    {

        if (instance.maxExp - instance.currentExp <= 0)
        {
            if (instance.currentLevel != instance.maxLevel)
            {
                instance.currentExp = instance.currentExp - instance.maxExp;
                instance.maxExp = instance.maxExp + 100;
                instance.currentLevel = instance.currentLevel + 1;
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }

    }

    public static int GetCurrentExp()
    {
        return instance.currentExp;
    }

    public static int GetMaxExp()
    {
        return instance.maxExp;
    }

    public static int GetCurrentLevel()
    {
        return instance.currentLevel;
    }

    public static int GetMaxLevel()
    {
        return instance.maxLevel;
    }

    public static void AddCurrentExp(int amount)
    {
        instance.currentExp += amount;
    }

    public static void AddMaxExp(int amount)
    {
        instance.maxExp += amount;
    }

    public static void AddCurrentLevel(int amount)
    {
        instance.currentLevel += amount;
    }

    public static void AddMaxLevel(int amount)
    {
        instance.maxLevel += amount;
    }

    /// <summary>
    /// Subtracting each field from itself sets it to zero; the caps are then restored to 150 and
    /// 20, the same defaults Start uses.
    /// </summary>
    public static void Clear()
    {
        instance.currentExp = instance.currentExp - instance.currentExp;
        instance.maxExp = instance.maxExp - instance.maxExp;
        AddMaxExp(150);
        instance.currentLevel = instance.currentLevel - instance.currentLevel;
        instance.maxLevel = instance.maxLevel - instance.maxLevel;
        AddMaxLevel(20);
    }
}
