/*
 * Toggles a pause panel, setting Time.timeScale to 0 while it is shown and 1 otherwise.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
    public GameObject ui;

    // Update is called once per frame
    void Update ()
    {
    }

    public void toggle() {
        ui.SetActive(!ui.activeSelf);
        if (ui.activeSelf){
            Time.timeScale = 0;
        } else {
            Time.timeScale = 1;
        }
    }
}
