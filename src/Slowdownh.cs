/*
 * Starts slow motion and the _GM object's GMHigh handling when this body collides with objects
 * named Triger, Triger2 or Triger3. It calls GMHigh.Default when the body leaves them.
 */
using UnityEngine;

public class Slowdownh : MonoBehaviour
{
    GameObject gm;
    GameObject tree;
    public TimeManager timeManager;
    private bool isCollidedWithObj1 = false;
    private bool isCollidedWithObj2 = false;
    

    public void OnCollisionEnter(Collision collision)
    {
        // The lookup is stored so OnCollisionExit can reuse it; the exit handler relies on an
        // earlier enter having set gm.
        gm = GameObject.Find("_GM");
        
        if (collision.gameObject.name == "Triger")
        {
            isCollidedWithObj1 = true;
            // GMHigh.Start is called directly here on each trigger contact, in addition to Unity's
            // own call to it.
            gm.GetComponent<GMHigh>().Start();
            timeManager.DoSlowmotion();
        }
        if (collision.gameObject.name == "Triger2")
        {
            Debug.Log("finish collision2");
            isCollidedWithObj2 = true;
            gm.GetComponent<GMHigh>().Start();
            timeManager.DoSlowmotion();
        }
        if (collision.gameObject.name == "Triger3")
        {
            Debug.Log("finish collision2");
            isCollidedWithObj2 = true;
            gm.GetComponent<GMHigh>().Start();
            timeManager.DoSlowmotion();
        }

    }
    public void OnCollisionExit(Collision collision)
    {
        
        if (collision.gameObject.name == "Triger")
        {
            gm.GetComponent<GMHigh>().Default();
            Debug.Log("finish collision1");
        }
        if (collision.gameObject.name == "Triger2")
        {
            gm.GetComponent<GMHigh>().Default();
            Debug.Log("finish collision1");
        }
        if (collision.gameObject.name == "Triger3")
        {
            gm.GetComponent<GMHigh>().Default();
            Debug.Log("finish collision1");
        }
    }
    
}
