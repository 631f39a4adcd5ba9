/*
 * Moves and turns the object from the vertical and horizontal input axes and sets its Animator's
 * swing and fall flags.
 */
using UnityEngine;

public class MonkeyAnimController : MonoBehaviour
{

    /// <summary>
    /// Static, so every instance shares the Animator taken by whichever Start ran last.
    /// </summary>
    private static Animator anim;
    public bool istrigger = false;
    public float speed = 2.0F;
    public float rotationSpeed = 75.0F;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        float translation = Input.GetAxis("Vertical") * speed;
        float rotation = Input.GetAxis("Horizontal") * rotationSpeed;
        // Scaling by deltaTime makes speed units per second and rotationSpeed degrees per second.
        translation *= Time.deltaTime;
        rotation *= Time.deltaTime;
        transform.Translate(0, 0, translation);
        transform.Rotate(0, rotation, 0);

        if (istrigger)
        {
            anim.SetBool("IsSwinging", true);
        }
        else
        {
            anim.SetBool("IsSwinging", false);
        }

        // IsFalling is only ever set to true here, while s is held.
        if (Input.GetKey("s"))
        {
                anim.SetBool("IsFalling", true);
        }
       
    }

   
}
