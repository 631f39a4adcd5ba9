/*
 * Holds one shared message string that callers set by number through Notification and read back
 * with GetMessege. Both go through the instance property. On first use, it reuses the
 * NotificationSystem component on a GameObject named NotificationSystem, adds one to that object
 * if it lacks one, or creates the object. Start renames its own object and claims the instance.
 */
using UnityEngine;

public class NotificationSystem : MonoBehaviour
{

    private static NotificationSystem _instance;

    static NotificationSystem instance
    {
        get
        {
            //Check for instance of the notifisystem if it's not found
            //it creates a new one
            if (_instance == null)
            {
                if (GameObject.Find("NotificationSystem"))
                {
                    GameObject go = GameObject.Find("NotificationSystem");
                    if (go.GetComponent<NotificationSystem>())
                    {
                        _instance = go.GetComponent<NotificationSystem>();
                    }
                    else
                    {
                        _instance = go.AddComponent<NotificationSystem>();
                    }
                }
                else //create a new notificationsystem if its not found
                {
                    GameObject go = new GameObject();
                    go.name = "NotificationSystem";
                    _instance = go.AddComponent<NotificationSystem>();
                }



            }
            return _instance;
        }
        set

        {
            _instance = value;
        }


    }
    public string messege;

    void Start()
    {
        gameObject.name = "NotificationSystem";
        // Overwrites any cached instance, so the component whose Start ran last is the one every
        // later call uses.
        _instance = this;

    }



    /// <summary>
    /// Codes 1 to 5 pick a fixed message, and any other value leaves the previous message in place.
    /// For example, Notification(3) followed by GetMessege() returns "You Have Leveled up " with
    /// its trailing space, which callers append text to.
    /// </summary>
    public static void Notification(int choi)
    {
        switch (choi)
        {
            case 1:
                instance.messege = "Purchase Successful";
                break;
            case 2:
                instance.messege = "You Have Unlocked ";
                break;
            case 3:
                instance.messege = "You Have Leveled up ";
                break;
            case 4:
                instance.messege = "Insufficient Funds ";
                break;
            case 5:
                instance.messege = "Purchase Failed ";
                break;


            default:
                break;

        }
    }
    //retruns a string of the message
    public static string GetMessege()
    {
        return instance.messege;
    }
}
