/*
 * Drives the shop screen: every frame it reads the player's level, balance and power-up stock from
 * LevelSystem and MoneySystem, writes them to the UI texts, and then re-applies lock, purchase and
 * equip visibility for the power-up and equipment buttons. Button callbacks spend money through
 * MoneySystem, record equipment ownership in UnlockSystem and store the chosen item in the
 * PlayerPrefs key "Equip". The next frame's refresh turns those stored changes into button states.
 * Character, Currency and Powerup switch three panels like tabs, and two notice objects report
 * successful and refused purchases.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Shop : MonoBehaviour
{
    /// <summary>
    /// Current level, refreshed from LevelSystem at the start of each Update; the unlock checks
    /// read this copy rather than querying again.
    /// </summary>
    int level;
    int valueskip;
    int valuehalf;
    int valuetime;
    /// <summary>
    /// Power-up stock counts are copied from MoneySystem every frame, only to fill the three count
    /// texts.
    /// </summary>
    int skipStock;
    int halfStock;
    int timeStock;
    /// <summary>
    /// The three shop panels switched by Character, Currency and Powerup; after any of those calls
    /// at most one of them is active.
    /// </summary>
    public GameObject ch;
    public GameObject cu;
    public GameObject pp;
    /// <summary>
    /// Notifa is the success notice, whose text comes from NotificationSystem; Notifa2 is opened
    /// when a purchase is refused.
    /// </summary>
    public GameObject Notifa;
    public GameObject Notifa2;
    [SerializeField] Text Money;
    [SerializeField] Text SKIPT;
    [SerializeField] Text HALFT;
    [SerializeField] Text TIMET;
    [SerializeField] Button Skip;
    [SerializeField] Button Half;
    [SerializeField] Button Addtime;
    [SerializeField] Text Notification;
    /// <summary>
    /// Arrays indexed by item: LocksP needs at least 3 entries for the power-up tiers, while
    /// BuyEquip, Equip and LocksC are indexed 0 to 8 and so need at least 9 entries each.
    /// </summary>
    public Image[] LocksP;
    public Button[] BuyEquip;
    public Button[] Equip;
    public Image[] EQUIPPED;
    public Image[] LocksC;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update() 
    {
        // Reads come first so the four checks below all act on this frame's level and saved state.
        level = LevelSystem.GetCurrentLevel();
        skipStock = MoneySystem.GetSkip();
        halfStock = MoneySystem.GetHalf();
        timeStock = MoneySystem.GetTime();
        Money.text = MoneySystem.GetMoney().ToString();
        SKIPT.text = skipStock.ToString();
        HALFT.text = halfStock.ToString();
        TIMET.text = timeStock.ToString();
        // Running these every frame is what makes purchases and equip choices appear on screen
        // without explicit refresh calls; each check sets different objects or properties, so
        // their order does not change the result.
        checkBuyStatusEquip();
        checkEquipStatus();
        checkEquippedstatus();
        CheckLevel();
    }

    /// <summary>
    /// Enables the three power-up buttons at levels 5, 10 and 15 and hides their lock icons,
    /// looking each button up by its scene name on every call. Nothing here disables a button
    /// again, so once enabled it stays enabled.
    /// </summary>
    void CheckLevel()
    {
        if (level >= 5)
        {
            GameObject.Find("Powerup1").GetComponent<Button>().interactable = true;
            LocksP[0].gameObject.SetActive(false);
        }
        if (level >= 10)
        {
            GameObject.Find("Powerup2").GetComponent<Button>().interactable = true;
            LocksP[1].gameObject.SetActive(false);
        }
        if (level >= 15)
        {
            GameObject.Find("Powerup3").GetComponent<Button>().interactable = true;
            LocksP[2].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Makes equipment purchase buttons clickable by level threshold: 3, 5, 7, 10, 13, 15 and 18
    /// for items 0 to 6. For example, at level 12 items 0 to 3 become buyable, and items 4 to 8
    /// keep their scene state.
    /// </summary>
    void checkBuyStatusEquip()
    {
        if (level >= 3)
        {
            BuyEquip[0].interactable = true;
            LocksC[0].gameObject.SetActive(false);
        }
        if (level >= 5)
        {
            BuyEquip[1].interactable = true;
            LocksC[1].gameObject.SetActive(false);
        }
        if (level >= 7)
        {
            BuyEquip[2].interactable = true;
            LocksC[2].gameObject.SetActive(false);
        }
        if (level >= 10)
        {
            BuyEquip[3].interactable = true;
            LocksC[3].gameObject.SetActive(false);
        }
        if (level >= 13)
        {
            BuyEquip[4].interactable = true;
            LocksC[4].gameObject.SetActive(false);
        }
        if (level >= 15)
        {
            BuyEquip[5].interactable = true;
            LocksC[5].gameObject.SetActive(false);
        }
        if (level >= 18)
        {
            BuyEquip[6].interactable = true;
            LocksC[6].gameObject.SetActive(false);
        }
        // Items 7 and 8 share one check that uses equality, so they open only while the level is
        // exactly 20.
        if (level == 20)
        {
            BuyEquip[7].interactable = true;
            LocksC[7].gameObject.SetActive(false);
            BuyEquip[8].interactable = true;
            LocksC[8].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// For indices 0 to 8, hides the buy button of every owned item (UnlockSystem reports 1) and
    /// shows it otherwise. After buyequip succeeds, the next frame's call hides that button.
    /// </summary>
    void checkEquipStatus()
    {
        for (int i = 0; i <= 8; i++)
        {
            if (UnlockSystem.equipstatus(i) == 1)
            {
                BuyEquip[i].gameObject.SetActive(false);
                Debug.Log("LOLZ " + UnlockSystem.equipstatus(i));
            }
            else
            {
                BuyEquip[i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Shows every equip button except the one whose index is stored in "Equip", so the current
    /// choice is not offered again. GetInt returns 0 for a missing key, so before any choice button
    /// 0 is the hidden one. A stored value outside 0 to 8 matches no branch and leaves every button
    /// as it was.
    /// </summary>
    void checkEquippedstatus()
    {
        if (PlayerPrefs.GetInt("Equip") == 0)
        {
            Equip[0].gameObject.SetActive(false);
            for (int i = 1; i <= 8; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 1)
        {
            Equip[0].gameObject.SetActive(true);
            Equip[1].gameObject.SetActive(false);
            for (int i = 2; i <= 8; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 2)
        {
            for (int i = 0; i <= 1; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
            Equip[2].gameObject.SetActive(false);
            for (int i = 3; i <= 8; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 3)
        {
            for (int i = 0; i <= 2; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
            Equip[3].gameObject.SetActive(false);
            for (int i = 4; i <= 8; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 4)
        {
            for (int i = 0; i <= 3; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
            Equip[4].gameObject.SetActive(false);
            for (int i = 5; i <= 8; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 5)
        {
            for (int i = 0; i <= 4; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
            Equip[5].gameObject.SetActive(false);
            for (int i = 6; i <= 8; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 6)
        {
            for (int i = 0; i <= 5; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
            Equip[6].gameObject.SetActive(false);
            for (int i = 7; i <= 8; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Equip") == 7)
        {
            for (int i = 0; i <= 6; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
            Equip[7].gameObject.SetActive(false);
            Equip[8].gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Equip") == 8)
        {
            for (int i = 0; i <= 7; i++)
            {
                Equip[i].gameObject.SetActive(true);
            }
            Equip[8].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each power-up purchase checks the balance against a threshold (750 for skip, 500 for half,
    /// 250 for time) before calling MoneySystem.BuyPP with type code 3, 2 or 1. Below the
    /// threshold, only the refusal notice opens.
    /// </summary>
    public void buyskip()
    {
        if (MoneySystem.GetMoney() >= 750)
        {
            MoneySystem.BuyPP(3);
        }
        else
        {
            OpenNotif2();
        }
    }
    public void buyhalf()
    {
        if (MoneySystem.GetMoney() >= 500)
        {
            MoneySystem.BuyPP(2);
        }
        else
        {
            OpenNotif2();
        }
    }
    public void buytime()
    {
        if (MoneySystem.GetMoney() >= 250)
        {
            MoneySystem.BuyPP(1);
        }
        else
        {
            OpenNotif2();
        }
    }

    /// <summary>
    /// Buys equipment item x at a fixed price per index: 0 and 1 cost 500, 2 costs 650, 3 costs
    /// 700, 4 costs 800, 5 costs 900, 6 costs 950, and 7 and 8 cost 1000. MoneySystem.BuyItem
    /// decides whether the purchase goes through. On true, the item is marked owned in UnlockSystem
    /// and the success notice is filled; on false, the refusal notice opens. Indices outside 0 to 8
    /// do nothing.
    /// </summary>
    public void buyequip(int x)
    {
        switch (x)
        {
            case 0:
                Debug.Log("Select Equip1");
                if (MoneySystem.BuyItem(500))
                {
                    UnlockSystem.UnlockEquipment(0);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    // The text is read after Notification(1) has been called, so it matches the
                    // message just selected.
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            case 1:
                if (MoneySystem.BuyItem(500))
                {
                    UnlockSystem.UnlockEquipment(1);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            case 2:
                if (MoneySystem.BuyItem(650))
                {
                    UnlockSystem.UnlockEquipment(2);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            case 3:
                if (MoneySystem.BuyItem(700))
                {
                    UnlockSystem.UnlockEquipment(3);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            case 4:
                if (MoneySystem.BuyItem(800))
                {
                    UnlockSystem.UnlockEquipment(4);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            case 5:
                if (MoneySystem.BuyItem(900))
                {
                    UnlockSystem.UnlockEquipment(5);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            case 6:
                if (MoneySystem.BuyItem(950))
                {
                    UnlockSystem.UnlockEquipment(6);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            case 7:
                if (MoneySystem.BuyItem(1000))
                {
                    UnlockSystem.UnlockEquipment(7);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            case 8:
                if (MoneySystem.BuyItem(1000))
                {
                    UnlockSystem.UnlockEquipment(8);
                    OpenNotif();
                    NotificationSystem.Notification(1);
                    Notification.text = NotificationSystem.GetMessege();
                }
                else
                {
                    OpenNotif2();
                }
                break;
            default:
                break;
        }
    
    }

    /// <summary>
    /// For y from 0 to 8, stores the chosen equipment index under "Equip" and saves PlayerPrefs at
    /// once; every case does the same thing. Any other value is ignored, so the stored choice stays
    /// within 0 to 8 and checkEquippedstatus picks it up on the next frame.
    /// </summary>
    public void equip(int y)
    {
        switch (y)
        {
            case 0:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            case 1:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            case 2:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            case 3:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            case 4:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            case 5:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            case 6:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            case 7:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            case 8:
                PlayerPrefs.SetInt("Equip", y);
                PlayerPrefs.Save();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Adds a flat 999 to the balance through MoneySystem, with no cost or check.
    /// </summary>
    public void addexp()
    {
        MoneySystem.AddMoney(999);
    }

    /// <summary>
    /// Toggles the character panel and refreshes the equipment buttons immediately, so they are
    /// correct on the frame it opens. It then closes the other two panels if they are open.
    /// </summary>
    public void Character()
    {
        ch.SetActive(!ch.activeSelf);
        checkBuyStatusEquip();
        checkEquipStatus();
        checkEquippedstatus();
        if (cu.activeSelf)
        {
            cu.SetActive(!cu.activeSelf);
        }
        if (pp.activeSelf)
        {
            pp.SetActive(!pp.activeSelf);
        }
    }

    /// <summary>
    /// Same tab behaviour as Character, applied to the currency panel, with no refresh call.
    /// </summary>
    public void Currency()
    {
        cu.SetActive(!cu.activeSelf);
        if (ch.activeSelf)
        {
            ch.SetActive(!ch.activeSelf);
        }
        if (pp.activeSelf)
        {
            pp.SetActive(!pp.activeSelf);
        }
    }

    /// <summary>
    /// Toggles the power-up panel and re-runs CheckLevel at once, then closes the other two panels.
    /// </summary>
    public void Powerup()
    {
        pp.SetActive(!pp.activeSelf);
        CheckLevel();
        if (cu.activeSelf)
        {
            cu.SetActive(!cu.activeSelf);
        }
        if (ch.activeSelf)
        {
            ch.SetActive(!ch.activeSelf);
        }
    }
    public void main()
    {
        // The scene name must match a scene in the build settings for LoadScene to find it.
        SceneManager.LoadScene("Mainmenu");
    }
    /// <summary>
    /// Currency packs: options 0, 1 and 2 add 500, 1500 and 2500 to the balance and show notice
    /// message 1. Option 3 adds nothing and shows message 5. Nothing is taken from the player in
    /// exchange here.
    /// </summary>
    public void BuyBanana(int x)
    {
        switch (x)
        {
            case 0:
                MoneySystem.AddMoney(500);
                OpenNotif();
                NotificationSystem.Notification(1);
                Notification.text = NotificationSystem.GetMessege();
                break;
            case 1:
                MoneySystem.AddMoney(1500);
                OpenNotif();
                NotificationSystem.Notification(1);
                Notification.text = NotificationSystem.GetMessege();
                break;
            case 2:
                MoneySystem.AddMoney(2500);
                OpenNotif();
                NotificationSystem.Notification(1);
                Notification.text = NotificationSystem.GetMessege();
                break;
            case 3:
                OpenNotif();
                NotificationSystem.Notification(5);
                Notification.text = NotificationSystem.GetMessege();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// These only ever activate the notices; within this class, CloseNotif is where they are hidden
    /// again.
    /// </summary>
    void OpenNotif()
    {
        Notifa.SetActive(true);
    }
    void OpenNotif2()
    {
        Notifa2.SetActive(true);
    }

    /// <summary>
    /// Hides whichever notices are open. The message text is cleared only when the success notice
    /// was open, since only the success path writes that text here.
    /// </summary>
    public void CloseNotif()
    {
        if (Notifa.activeSelf)
        {
            Notifa.SetActive(false);
            Notification.text = string.Empty;
        }
        if (Notifa2.activeSelf)
        {
            Notifa2.SetActive(false);
        }
    }

    /// <summary>
    /// Closes any notice and then toggles the currency panel. It opens the panel if it is closed,
    /// but closes it if it was already open.
    /// </summary>
    public void getBananas()
    {
        CloseNotif();
        Currency();
    }
}
