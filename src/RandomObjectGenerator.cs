/*
 * Spawns obstacles and bananas relative to the object named "monkey". Each frame it reads that
 * object's position, and then number keys, the L key or a repeating timed call run the make
 * methods. Each make method clones a prefab under Clone, places it at an offset from the stored x
 * with fixed y and z, and destroys it after 10 seconds. Start and Restart begin the timed
 * schedule, and Stop and questionloaded cancel it. bananaclone holds the latest banana so that
 * Destroy, removeC and Stop can reach it.
 */
using UnityEngine;

public class RandomObjectGenerator : MonoBehaviour
{
    public float x;
    public float y;
    public float z;
    public float xc;
	public GameObject cube;
	public GameObject tree;
	public GameObject rock;
	public GameObject trunk;
	public GameObject banana;
	public GameObject banana2;
    public GameObject bananaclone;
    public GameObject banana2clone;
    public GameObject treeclone;
    public GameObject rockclone;
    public GameObject trunkclone;
    public Transform Clone;
    /// <summary>
    /// Chooses which banana field removeC works on; randomize sets it back to false after every
    /// banana it spawns.
    /// </summary>
    bool under = false;
   
    // Update is called once per frame
    void Update()
    {
        

            // The position is looked up by name every frame, so the spawn points follow the
            // monkey's current x.
            x = GameObject.Find("monkey").transform.position.x;
        y = GameObject.Find("monkey").transform.position.y;
        z = GameObject.Find("monkey").transform.position.z;

         // xc is read from "Cube (1)" and used only for the cube spawned with the L key.
         xc = GameObject.Find("Cube (1)").transform.position.x;
 

       // GetKey stays true for every frame the key is held, so holding a key spawns one object per
       // frame.
       if (Input.GetKey(KeyCode.L))
       {
            GameObject obstacle = UnityEngine.Object.Instantiate(cube);
            // The x offset equals the cube's x scale, and y sits 2.5 below the monkey.
            obstacle.transform.position = new Vector3(xc+8.401057f, y - 2.50000f, z);
            obstacle.transform.eulerAngles = new Vector3(0F, 90.00001F,0F);
            obstacle.transform.localScale = new Vector3(8.401057f, 5.23951F, 5.23951F);
            Destroy(obstacle, 10);
        }
        if (Input.GetKey(KeyCode.Alpha1))
        { 
            makeTree();     
         
        }
         if (Input.GetKey(KeyCode.Alpha2))
        {
            makeRock();

        }
        if (Input.GetKey(KeyCode.Alpha3))
        {
            makeTrunk();
        }
         if (Input.GetKey(KeyCode.Alpha4))
        {
          makeBanana();
          
            
        }
        if (Input.GetKey(KeyCode.Alpha5))
        { 
         makeBananaabovetrunk();
          
        }
       
    }
    void makeTree()
    {
        GameObject obstacle = UnityEngine.Object.Instantiate(tree, Clone);
       obstacle.transform.position = new Vector3(x+ 25.00000f, -14.20000f, -24.90000f);
        obstacle.transform.eulerAngles = new Vector3(0,178.953f,0);
        obstacle.transform.localScale = new Vector3(5.312314F, 5.312314F, 5.312314F);
       Destroy(obstacle,10);
    }
    void makeRock()
    {
        GameObject obstacle = UnityEngine.Object.Instantiate(rock, Clone);
      obstacle.transform.position = new Vector3(x + 25.00000f, -9.25f, -16.82000f);
        obstacle.transform.eulerAngles = new Vector3(0,0,0);
        obstacle.transform.localScale = new Vector3(3f, 3f, 3
            );
        Destroy(obstacle, 10);
    }
    void makeTrunk()
    {
        GameObject obstacle = UnityEngine.Object.Instantiate(trunk, Clone);
        obstacle.transform.position = new Vector3(x + 25.00000f, -9.25f, -16.82000f);
        obstacle.transform.eulerAngles = new Vector3(0, 10.82f, 0);
        obstacle.transform.localScale = new Vector3(1F, 1F, 1F);
        Destroy(obstacle, 10);
    }
    void makeBanana()
    {
        // This stores the clone in a field rather than a local. Each new banana overwrites the
        // reference, so only the most recent one can be reached later.
        bananaclone = UnityEngine.Object.Instantiate(banana, Clone);
        bananaclone.transform.position = new Vector3(x + 25.00000f, -7.25f, -16.82f);
        bananaclone.transform.eulerAngles = new Vector3(0, 10.82f, 0);
        bananaclone.transform.localScale = new Vector3(15F, 15F, 15F);
        Destroy(bananaclone, 10);
         
    }
    /// <summary>
    /// The trunk goes at x+28 and the banana at x+30, with the banana's y of -7.15 sitting 2.1
    /// above the trunk's -9.25.
    /// </summary>
    void makeBananaabovetrunk()
    {
        GameObject obstacle = UnityEngine.Object.Instantiate(trunk, Clone);
        obstacle.transform.position = new Vector3(x + 28.00000f, -9.250000f, -16.82000f);
        obstacle.transform.eulerAngles = new Vector3(0, 10.82f, 0);
        obstacle.transform.localScale = new Vector3(1F, 1F, 1F);
        Destroy(obstacle, 10);
        bananaclone = UnityEngine.Object.Instantiate(banana, Clone);
   
        bananaclone.transform.position = new Vector3(x + 30.00000f, -7.150000f, -16.82f);
        bananaclone.transform.eulerAngles = new Vector3(0, 10.82f, 0);
        bananaclone.transform.localScale = new Vector3(15F, 15F, 15F);
        Destroy(bananaclone, 10);

    }
    public void Destroy()
    {
        Destroy(banana2clone);
        Destroy(bananaclone);
    }
    public void removeC()
    {
        // Turns off the first BoxCollider found in the chosen banana or its children.
        if (under == true)
        {
            banana2clone.GetComponentInChildren<BoxCollider>().enabled = false;
        }
        else
        {
            bananaclone.GetComponentInChildren<BoxCollider>().enabled = false;
        }

    }
    public void Stop()
    {
        Destroy(banana2clone);
        Destroy(bananaclone);
        Destroy(treeclone);
        Destroy(trunkclone);
        Destroy(rockclone);
        CancelInvoke();
        Debug.Log("asdjhfshfdhv sviergches");
    }
    public void Restart()
    {

        // The schedule is found by the method's name string, so renaming randomize breaks it.
        // Calling this while a schedule is already running adds a second one.
        InvokeRepeating("randomize", 5f, 4f);
    }
    void randomize()
    {
        // The integer Range excludes its maximum, so this gives 1 to 10. Six of those values spawn
        // a banana (60%), two a tree (20%), one a rock and one a trunk.
        int rando = Random.Range(1, 11);
        switch (rando)
        {
            case 1:
                makeTree();
                break;
            case 2:
                makeBanana();
                under = false;
                break;
            case 3:
                makeBanana();
                under = false;
                break;
            case 4:
                makeRock();
                break;
            case 5:
                makeBanana();
                under = false;
                break;
            case 6:
                makeTrunk();
                break;
            case 7:
                makeBanana();
                under = false;
                break;
            case 8:
                makeTree();
                break;
            case 9:
                makeBanana();
                under = false;
                break;
            case 10:
                makeBanana();
                under = false;
                break;
        }
    
    
    }
    public void questionloaded()
    {
        // This cancels every pending Invoke on this component, so timed spawns stop until Restart
        // runs.
        CancelInvoke();
    }

    void Start()
    {
        // The first spawn comes 5 seconds after Start, then another every 4 seconds.
        InvokeRepeating("randomize", 5f, 4f);

    }



}
