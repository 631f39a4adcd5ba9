/*
 * Eases an Image's alpha toward a target value every frame. FadeIn and FadeOut only set that
 * target to 1 or 0, and Update moves the alpha.
 */
using UnityEngine;
using UnityEngine.UI;
public class Fade : MonoBehaviour
{
    public float FadeRate;
    private Image image;
    private float targetAlpha;

    private void Start()
    {
        image = GetComponent<Image>();
        if (image == null)
        {
            Debug.LogError("Error: No image on " + name);
        }
        // The starting alpha becomes the target, so nothing changes until FadeIn or FadeOut is
        // called.
        targetAlpha = image.color.a;
    }
    void Update()
    {
        Color curColor = image.color;
        float alphaDiff = Mathf.Abs(curColor.a - targetAlpha);
        if (alphaDiff > 0.0001f)
        {
            // Each frame closes a share of the gap; for example, a FadeRate of 2 at 60 fps moves
            // about 3% of the remaining gap.
            curColor.a = Mathf.Lerp(curColor.a, targetAlpha, FadeRate * Time.deltaTime);
            image.color = curColor;
        }
    }

    public void FadeOut()
    {
        targetAlpha = 0.0f;
    }
    public void FadeIn()
    {
        targetAlpha = 1.0f;
    }
    
}
