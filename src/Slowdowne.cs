/*
 * Starts a GMElem question with slow motion when the player touches an object named Triger,
 * Triger2 or Triger3, and calls GMElem.Default when it leaves one of them. All three names are
 * handled the same way, and only the log text differs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Slowdowne : MonoBehaviour
{
    
    private GameObject gm;
    private GameObject tree;
    public TimeManager timeManager;
    private bool isCollidedWithObj1 = false;
    private bool isCollidedWithObj2 = false;
    
    public void OnCollisionEnter(Collision collision)
    {
        // gm is only set here, so OnCollisionExit depends on an earlier entry having set it.
        gm = GameObject.Find("_GM");
        if(collision.gameObject.name == "Triger")
        {
            isCollidedWithObj1 = true;
            gm.GetComponent<GMElem>().Start();
            timeManager.DoSlowmotion();
            
        }
        
        if(collision.gameObject.name == "Triger2")
        {
            Debug.Log("finish collision2");
            isCollidedWithObj2 = true;
            gm.GetComponent<GMElem>().Start();
            timeManager.DoSlowmotion();

        }
        
        if(collision.gameObject.name == "Triger3")
        {
            Debug.Log("finish collision2");
            isCollidedWithObj2 = true;
            gm.GetComponent<GMElem>().Start();
            timeManager.DoSlowmotion();
        }
        

    }
    
    public void OnCollisionExit(Collision collision)
    {
       
        // Leaving any of the three trigger objects calls Default.
        if(collision.gameObject.name == "Triger")
        {
            gm.GetComponent<GMElem>().Default();
            Debug.Log("finish collision1");
        }
        
        
        if(collision.gameObject.name == "Triger2")
        {
            gm.GetComponent<GMElem>().Default();
            Debug.Log("finish collision1");
        }
        
        if(collision.gameObject.name == "Triger3")
        {
            gm.GetComponent<GMElem>().Default();
            Debug.Log("finish collision1");
            
        }
    }
    
}
