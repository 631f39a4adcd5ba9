/*
 * When the manager's life count is zero at Start, flips the two end panels' active state, makes
 * END interactive, locks the question panel, turns off the monkey's collider, fades END in and
 * slows time to 0.3. Each frame the score text copies the manager's score, and retry and main
 * reset time before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class Endm : MonoBehaviour
{
    private GameObject gm;
    Animation animations;
    public GameObject ui1;
    public GameObject ui2;
    [SerializeField] private Text factsText;

    public void Start() {
        if (GameObject.Find("_GM").GetComponent<GMElem>().life == 0) {
            ui1.SetActive(!ui1.activeSelf);
            GameObject.Find("END").GetComponent<CanvasGroup>().interactable = true;
            GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
            GameObject.Find("monkey").GetComponent<BoxCollider>().enabled = false;
            ui2.SetActive(!ui2.activeSelf);
            animations = GameObject.Find("END").GetComponent<Animation>();
            animations.Play("Fadein");
            Time.timeScale = 0.3f;
        }
    }

    void Update()
    {
        gm = GameObject.Find("_GM");
        int score = gm.GetComponent<GMElem>().score;
        factsText.text = score.ToString();

    }

    public void retry() {
        // Time.timeScale is global and survives a scene load, so it goes back to 1 first.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Elementary semi");
    }

    public void main() {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Mainmenu");
    }
}
