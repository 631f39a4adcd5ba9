using UnityEngine;
using UnityEngine.UI;

public class Nofication : MonoBehaviour
{

    private int tempLevel;

    public Text tempText;


    // Use this for initialization
  void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {
        // Re-read every frame so tempLevel tracks the saved level.
        tempLevel =PlayerPrefs.GetInt("currentLevelSave");
    }

  
}
