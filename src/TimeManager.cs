/*
 * Controls global game speed: DoSlowmotion sets Time.timeScale to slowdownFactor, ResumeNormal
 * restores 1, and Update clamps the scale to 0–2 every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeManager : MonoBehaviour
{
    public float slowdownFactor;
    public float slowdownLength;
    private GameObject gm;

    // Update is called once per frame
    void Update()
    {
        Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 2f);
    }

    public void DoSlowmotion()
    {
        Time.timeScale = slowdownFactor;
    }

    public void ResumeNormal()
    {
        Time.timeScale = 1f;
    }
}
