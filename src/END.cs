/*
 * Shows the game-over screen at start when the GM component on _GM reports zero lives, and copies
 * GM's score into factsText every frame. Start toggles both UI objects, gives input to the END
 * canvas group, disables the monkey's collider and slows time. retry and main set time back to
 * normal before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class END : MonoBehaviour
{
    GameObject gm;
    [SerializeField]
    Text factsText;
    Animation animations;
    public GameObject ui1;
    public GameObject ui2;
    // Start is called before the first frame update

    public void Start()
    {
        // Checked only once, at start. A life count that reaches zero later in the scene does not
        // bring up this screen.
        if (GameObject.Find("_GM").GetComponent<GM>().life == 0)
        {
            ui1.SetActive(!ui1.activeSelf);
            GameObject.Find("END").GetComponent<CanvasGroup>().interactable = true;
            GameObject.Find("Question Generator").GetComponent<CanvasGroup>().interactable = false;
            GameObject.Find("monkey").GetComponent<BoxCollider>().enabled = false;
            ui2.SetActive(!ui2.activeSelf);
            animations = GameObject.Find("END").GetComponent<Animation>();
            animations.Play("Fadein");
            // Time.timeScale survives scene loads, so the 0.3 slow motion stays in effect until
            // retry or main sets it back to 1.
            Time.timeScale = 0.3f;
        }
    }
    void Update()
    {
        // _GM is looked up again every frame rather than cached.
        gm = GameObject.Find("_GM");
        int score = gm.GetComponent<GM>().score;
        factsText.text = score.ToString();


    }

    public void retry()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("New Folder/monkey");
    }

    public void main()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Mainmenu");
    }
}
