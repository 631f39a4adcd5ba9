/*
 * Draws a score box centred across the screen, sizeX wide and sizeY tall, offsetY pixels from the
 * top.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour
{
    
    
    private int currentScore;
    public float sizeX = 100.0f;
    public float sizeY = 40.0f;
    public float offsetY = 40.0f;

    void Update()
    {
        
    }
    void OnGUI()
    {
        GUI.Box(new Rect(Screen.width / 2 - sizeX / 2, offsetY, sizeX, sizeY), "Score: " + currentScore);
    }
    
}
