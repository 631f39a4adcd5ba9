/*
 * Shows the game-over screen for the GMHigh quiz and offers retry or exit. GMHigh.Health calls
 * Start again when life reaches 0; in that case Start toggles ui1 and ui2, turns off the monkey's
 * collider and the question input, fades in "END" and slows time to 0.3. Update copies the score
 * into factsText every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Endh : MonoBehaviour
{

    private GameObject gm;
    [SerializeField]
    private Text factsText;
    Animation animations;

    public GameObject ui1;
    public GameObject ui2;
    // Start is called before the first frame update
    public void Start()
    {
        if (GameObject.Find("_GM").GetComponent<GMHigh>().life == 0)
        {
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

    // Update is called once per frame
    void Update()
    {
        gm = GameObject.Find("_GM");
        int score = gm.GetComponent<GMHigh>().score;
        factsText.text = score.ToString();
    }
    public void retry()
    {
        Time.timeScale = 1f;
        // timeScale returns to 1 before the load, because the game-over state set it to 0.3.
        SceneManager.LoadScene("High");
    }

    public void main()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Mainmenu");
    }
}
