/*
 * Spawns a bullet at the emitter's position and rotation, scales it to 30 on each axis and pushes
 * it along this object's right axis with Bullet_Forward_Force. This happens when space is pressed
 * or when fire is called. Temporary_Bullet_Handler only keeps the latest bullet, so clear destroys
 * that one alone.
 */
using UnityEngine;

public class Press_Space_to_Fire : MonoBehaviour
{
    public GameObject Bullet_Emitter;
    public GameObject Bullet;
    public GameObject Temporary_Bullet_Handler;
    public float Bullet_Forward_Force;
    private bool t1;

// Use this for initialization
void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {

            Temporary_Bullet_Handler = Instantiate(Bullet, Bullet_Emitter.transform.position, Bullet_Emitter.transform.rotation);
            Temporary_Bullet_Handler.transform.localScale = new Vector3(30, 30, 30);
            Rigidbody Temporary_RigidBody;
            // The bullet prefab must carry a Rigidbody, or the AddForce call below fails.
            Temporary_RigidBody = Temporary_Bullet_Handler.GetComponent<Rigidbody>();
            Temporary_RigidBody.AddForce(transform.right * Bullet_Forward_Force);


        }
    }

    public void fire()
    {
        Temporary_Bullet_Handler = Instantiate(Bullet, Bullet_Emitter.transform.position, Bullet_Emitter.transform.rotation);
        Temporary_Bullet_Handler.transform.localScale = new Vector3(30, 30, 30);
        Rigidbody Temporary_RigidBody;
        Temporary_RigidBody = Temporary_Bullet_Handler.GetComponent<Rigidbody>();
        Temporary_RigidBody.AddForce(transform.right * Bullet_Forward_Force);
    }
    public void clear()
    {
        Destroy(Temporary_Bullet_Handler);
    }
}
