using UnityEngine;

/// <summary>
/// Walks the object along x toward x by speed per physics step, facing the direction of travel.
/// </summary>
public class Moveto : MonoBehaviour
{
    //anime is the animator component
    public Animator anime;
    //x is the given position to move to,speed is rate to move
    //delta is a letter i use for a margin for movement
    public float x,speed,delta;
    //this is for the animator controller
    //(animator needs to put the value of animator into ints 
    //for faster running time)
    public int walk,idle;

    //startis the first function to run in any script
    void Start()
    {
        
        anime = gameObject.GetComponent<Animator>();
        int idle = Animator.StringToHash("idle");
        int walk = Animator.StringToHash("walk");
        // The margin equals the step, so a step never passes the target: with speed 0.5 at
        // distance 1.2 it steps to 0.7, then 0.2, then stops.
        delta = speed;
    }
    //fix update is a function in unity which
    //is called at a fixed time step to refresh the data
    private void FixedUpdate()
    {
        // Idle exactly when within delta on both sides, the same test as reached().
        if (x - transform.position.x < delta && transform.position.x - x < delta)
        {
            if (anime != null)
            {
                Debug.Log("idled");
                anime.SetBool("isIdle", true);
            }

        }
        else
        {
            if (anime != null)
            {
                Debug.Log("notidled");
                anime.SetBool("isIdle", false);
            }
        }

        //below basically direct the player to the desired
        //x (mouse click) 

        if (transform.position.x - x > delta)
        {
            // When x is within delta neither branch runs, so the object keeps its last facing.
            transform.rotation = new Quaternion(0f, 180f, 0f, 0f);
        }
        else if (x - transform.position.x > delta)
        {
            transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
        }

        // Reset every step, so changing speed at runtime changes the margin too.
        delta = speed;
        if (transform.position.x - x > delta)
        {
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
        }
        else if (x - transform.position.x > delta)
        {
            transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
        }
       
        
    }
    //a function which left in value true or false depending on
    //if the game object is arrived at x
    public bool reached()
    {
        return x - transform.position.x < delta && transform.position.x - x < delta;
    }
}
