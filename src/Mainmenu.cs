/*
 * Drives the main menu: it restores the sound setting, shows the first-run panel once and displays
 * the equipped item. It also keeps the shared system objects alive across scenes and opens school
 * and difficulty panels whose buttons unlock from UnlockSystem values. Start reads the unlock
 * counts into nine private fields once, and the Unlock methods read only those cached fields, so
 * unlocks granted later take effect after the scene reloads. Panel toggles call the matching
 * Unlock method only while the panel is active, because GameObject.Find must reach the buttons.
 * Button handlers write PlayerPrefs flags and load a scene by build index, or reset or grant
 * progress and then reload scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Mainmenu : MonoBehaviour
{
    Animation animations;
    public GameObject ui;
    public GameObject ui2;
    public GameObject ui3;
    public GameObject Collegeinner;
    public GameObject Elementaryinner;
    public GameObject HighSchoolinner;
    public GameObject SelectLevel;
    public GameObject Selectlevel1;
    /// <summary>
    /// Cached UnlockSystem counts, read once in Start; the Unlock methods treat a value of 1 or
    /// more as unlocked.
    /// </summary>
    private int EE;
    private int EA;
    private int EH;
    private int HE;
    private int HA;
    private int HH;
    private int CE;
    private int CA;
    private int CH;
    /// <summary>
    /// Indexed by the Equip PlayerPrefs value: Start shows item[Equip] for 0–8 and hides indices
    /// 0–8 for 9, so the array needs at least nine entries.
    /// </summary>
    public GameObject[] item;
    /// <summary>
    /// Lock icons hidden as buttons unlock: 0 HighSchool, 1 College, 2–4 CEasy/CAverage/CHard, 5–7
    /// HEasy/HAverage/HHard, 8–9 EAverage/EHard. EEasy has no lock entry.
    /// </summary>
    public Image[] Locks;
    private int whatEq;
    private GameObject Sounds;

    [SerializeField] private Toggle Sounds1;
    [SerializeField] private Text Money;

    void Start()
    {
        // A stored 1 means sound on and anything else mutes; the toggle is set to match so the UI
        // agrees with the listener volume.
        if (PlayerPrefs.HasKey("AudioToggle"))
        {

            AudioListener.volume = PlayerPrefs.GetInt("AudioToggle", 1) == 1 ? 1 : 0;

            if (PlayerPrefs.GetInt("AudioToggle", 1) == 1)
            {
                Sounds1.isOn = true;
            }
            else
            {
                Sounds1.isOn = false;
            }

        }
        else
        {
            // No saved setting yet: default to sound on and store that value.
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("AudioToggle", 1);
            PlayerPrefs.Save();
        }

        // Creates the persistent Soundsa object only when none exists, so coming back to this
        // scene doesn't add another, since DontDestroyOnLoad below keeps the first one.
        if (GameObject.Find("Soundsa"))
        {

        }
        else
        {
            Sounds = new GameObject("Soundsa");
            Sounds.AddComponent<AudioListener>();
        }

        // First run, or after DeleteAll removes the key: open the welcome panel and start with
        // Equip 9, which hides every item.
        if (PlayerPrefs.HasKey("FirstTime"))
        {

        }
        else
        {
            togglefirsttime();
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("Equip", 9);
            PlayerPrefs.Save();
        }
         EE = UnlockSystem.GetEE();
         EA = UnlockSystem.GetEA();
         EH = UnlockSystem.GetEH();
         HE = UnlockSystem.GetHE();
         HA = UnlockSystem.GetHA();
         HH = UnlockSystem.GetHH();
         CE = UnlockSystem.GetCE();
         CA = UnlockSystem.GetCA();
         CH = UnlockSystem.GetCH();
        whatEq = PlayerPrefs.GetInt("Equip");
        // Each branch activates only item[Equip] and deactivates the other entries 0–8; an Equip
        // value outside 0–9 leaves the items as they are in the scene.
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

        // These objects survive scene loads, so the static systems and their save coroutines carry
        // over into the scenes loaded from this menu.
        DontDestroyOnLoad(GameObject.Find("Soundsa"));
        DontDestroyOnLoad(GameObject.Find("MoneySystem"));
        DontDestroyOnLoad(GameObject.Find("UnlockSystem"));
        DontDestroyOnLoad(GameObject.Find("LevelSystem"));
        DontDestroyOnLoad(GameObject.Find("NotificationSystem"));
        DontDestroyOnLoad(GameObject.Find("SimpleGesture"));
    }
    /// <summary>
    /// Enables the HighSchool and College buttons and hides their locks once HE or CE is at least
    /// 1.
    /// </summary>
    public void UnlockLevel()
    {
        Debug.Log(EE);
        if (HE >= 1)
        {
            GameObject.Find("HighSchool").GetComponent<Button>().interactable = true;

            Locks[0].enabled = false;

        }
        else
        {

        }
        if (CE >= 1)
        {
           
            GameObject.Find("College").GetComponent<Button>().interactable = true;
            Locks[1].enabled = false;
        }
        


    }
    /// <summary>
    /// Same pattern for the three high school difficulties: a count of 1 or more makes the button
    /// interactable and hides the lock at indices 5–7.
    /// </summary>
    private void UnlockHighSchool()
    {

        if (HE >= 1)
        {
            GameObject.Find("HEasy").GetComponent<Button>().interactable = true;
            
            Locks[5].enabled = false;
        }
        else
        {

        }
        if (HA >= 1)
        {
            GameObject.Find("HAverage").GetComponent<Button>().interactable = true;
           
            Locks[6].enabled = false;
        }
        else
        {

        }
        if (HH >= 1)
        {
            GameObject.Find("HHard").GetComponent<Button>().interactable = true;
            
            Locks[7].enabled = false;
        }
        else
        {

        }
    }
    /// <summary>
    /// Same pattern for the college difficulties, using lock indices 2–4.
    /// </summary>
    private void UnlockCollege()
    {

        if (CE >= 1)
        {
            GameObject.Find("CEasy").GetComponent<Button>().interactable = true;
           
            Locks[2].enabled = false;
        }
        else
        {

        }
        if (CA >= 1)
        {
            GameObject.Find("CAverage").GetComponent<Button>().interactable = true;
            
            Locks[3].enabled = false;
        }
        else
        {

        }
        if (CH >= 1)
        {
            GameObject.Find("CHard").GetComponent<Button>().interactable = true;

            Locks[4].enabled = false;
        }
        else
        {

        }
    }
    /// <summary>
    /// EEasy has no lock image to hide; EAverage and EHard use lock indices 8 and 9.
    /// </summary>
    private void UnlockElem()
    {

        if (EE >= 1)
        {
            GameObject.Find("EEasy").GetComponent<Button>().interactable = true;
          

        }
        else
        {

        }
        if (EA >= 1)
        {
            GameObject.Find("EAverage").GetComponent<Button>().interactable = true;
           
            Locks[8].enabled = false;
        }
        else
        {

        }
        if (EH >= 1)
        {
            GameObject.Find("EHard").GetComponent<Button>().interactable = true;
           
            Locks[9].enabled = false;
        }
        else
        {

        }
    }
    public void elem()
    {
        // Flipping SelectLevel in both branches swaps it with the inner panel. UnlockElem runs
        // only while the panel is shown because GameObject.Find only finds active objects.
        Elementaryinner.SetActive(!Elementaryinner.activeSelf);
        if (Elementaryinner.activeSelf)
        {
            SelectLevel.SetActive(!SelectLevel.activeSelf);
        }
        else
        {
            SelectLevel.SetActive(!SelectLevel.activeSelf);
            
        }
        if (Elementaryinner.activeSelf) UnlockElem();
    }
    /// <summary>
    /// The three easy handlers and collasd all load scene 14 and differ only in the PlayerPrefs key
    /// they set to 1 beforehand. Save writes that key to disk before the load.
    /// </summary>
    public void Elementaryeasy()
    {
        PlayerPrefs.SetInt("ElemEasy", 1);
        PlayerPrefs.Save();
        LoadingScreenManager.LoadScene(14);
    }
    /// <summary>
    /// Average and hard levels load their own scene build index directly and set no flag.
    /// </summary>
    public void Elementaryaverage()
    {
        LoadingScreenManager.LoadScene(8);
    }
    public void Elementaryhard()
    {
        LoadingScreenManager.LoadScene(9);

    }
    /// <summary>
    /// Both branches toggle SelectLevel, so it flips whatever Collegeinner's state is; the high
    /// school difficulty buttons are refreshed only while the inner panel is showing.
    /// </summary>
    public void high()
    {
        HighSchoolinner.SetActive(!HighSchoolinner.activeSelf);
        if (Collegeinner.activeSelf)
        {
            SelectLevel.SetActive(!SelectLevel.activeSelf);
        }
        else
        {
            SelectLevel.SetActive(!SelectLevel.activeSelf);
           
        }
        if (HighSchoolinner.activeSelf) UnlockHighSchool();
    }
    public void HighSchooleasy()
    {
        PlayerPrefs.SetInt("HighEasy", 1);
        PlayerPrefs.Save();
        LoadingScreenManager.LoadScene(14);



    }
    public void HighSchoolaverage()
    {
        LoadingScreenManager.LoadScene(11);
    }
    public void HighSchoolhard()
    {
        LoadingScreenManager.LoadScene(12);
    }
    public void college()
    {
        
        Collegeinner.SetActive(!Collegeinner.activeSelf);
        if (Collegeinner.activeSelf)
        {
            SelectLevel.SetActive(!SelectLevel.activeSelf);
        }
        else
        {
            SelectLevel.SetActive(!SelectLevel.activeSelf);
           
        }
        if (Collegeinner.activeSelf) UnlockCollege();
    }
    public void collegeeasy()
    {
        PlayerPrefs.SetInt("ColEasy", 1);
        PlayerPrefs.Save();
        LoadingScreenManager.LoadScene(14);
    }
    public void collegeaverage()
    {
        LoadingScreenManager.LoadScene(5);

    }
    public void collegehard()
    {
        LoadingScreenManager.LoadScene(6);

    }

    /// <summary>
    /// Application.Quit has no effect in the editor; the log line shows that the call happened.
    /// </summary>
    public void Quit()
    {
        Debug.Log("Application is shutting down...");
        Application.Quit();
    }
    public void Toggleoption()
    {
        ui.SetActive(!ui.activeSelf);
    }
    /// <summary>
    /// Opening the school selector refreshes the HighSchool and College buttons; closing it leaves
    /// them as they are.
    /// </summary>
    public void Enterframe()
    {
        SelectLevel.SetActive(!SelectLevel.activeSelf);
        if (SelectLevel.activeSelf) UnlockLevel();
    }


    /// <summary>
    /// Bound to the sound toggle: volume is 1 when on and 0 when off, and the same 1 or 0 is stored
    /// under AudioToggle for Start to read.
    /// </summary>
    public void togglesounds()
    {

        if (Sounds1.isOn == false)
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("AudioToggle", 0);
            print(PlayerPrefs.GetInt("AudioToggle"));
        }
        else if (Sounds1.isOn == true)
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("AudioToggle", 1);
            print(PlayerPrefs.GetInt("AudioToggle"));
        }
        else
        {

        }
    }



    public void Togglehelp()
    {

        LoadingScreenManager.LoadScene(15);
        

    }


    /// <summary>
    /// While the credits show, the option panel's CanvasGroup stops taking input; closing the
    /// credits restores it. OptionPanel must be active for GameObject.Find to reach it.
    /// </summary>
    public void Togglecredits()
    {
        ui3.SetActive(!ui3.activeSelf);
        if (ui3.activeSelf == true)
        {
            GameObject.Find("OptionPanel").GetComponent<CanvasGroup>().interactable = false;

        }
            else
        {
            GameObject.Find("OptionPanel").GetComponent<CanvasGroup>().interactable = true;

        }
        
    }

    /// <summary>
    /// Loads the shop by scene name rather than through the loading screen.
    /// </summary>
    public void ToggleShop()
    {
        
        SceneManager.LoadScene("Shop");
        
    }
    /// <summary>
    /// Resets unlocks, experience and level (back to the 150/20 defaults) and the money count. It
    /// then deletes FirstTime, so the reloaded menu treats its next start as a first run and sets
    /// Equip back to 9.
    /// </summary>
    public void DeleteAll()
    {
        UnlockSystem.Clear();
        LevelSystem.Clear();
        MoneySystem.ClearMoney();
        PlayerPrefs.DeleteKey("FirstTime");
        LoadingScreenManager.LoadScene(0);
        
    }
    /// <summary>
    /// Sets every unlock except EE to 1 and grants 15000 experience and 99999 money, then reloads
    /// the menu so Start re-reads the unlock counts. The experience turns into levels one per
    /// LevelSystem save tick.
    /// </summary>
    public void CheatMode()
    {
        UnlockSystem.UnlockEA(1);
        UnlockSystem.UnlockEH(1);
        UnlockSystem.UnlockHE(1);
        UnlockSystem.UnlockHA(1);
        UnlockSystem.UnlockHH(1);
        UnlockSystem.UnlockCE(1);
        UnlockSystem.UnlockCA(1);
        UnlockSystem.UnlockCH(1);
        LevelSystem.AddCurrentExp(15000);
        MoneySystem.AddMoney(99999);
        LoadingScreenManager.LoadScene(0);

    }
    /// <summary>
    /// Shows or hides the first-run panel; Start calls it on a first run.
    /// </summary>
    public void togglefirsttime()
    {
        ui2.SetActive(!ui2.activeSelf);

    }
    public void collasd()
    {
        PlayerPrefs.SetInt("Endscene", 1);
        PlayerPrefs.Save();
        LoadingScreenManager.LoadScene(14);
    }
}
