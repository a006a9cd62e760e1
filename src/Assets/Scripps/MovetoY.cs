using UnityEngine;

/// <summary>
/// Same x walk as Moveto but in Update with no animator, so speed is per rendered frame and the
/// pace follows the frame rate.
/// </summary>
public class MovetoY : MonoBehaviour
{
    //x is the given position to move to,speed is rate to move
    //delta is a letter i use for a margin for movement
    public float x, speed, delta;

    //startis the first function to run in any script
    void Start()
    {
        // The margin equals the step, so a step never carries it past the target.
        delta = speed;
    }
    //update is a function in unity which
    //is called every frame to refresh the data
    private void Update()
    {
      

        //below basically direct the player to the desired
        //x (mouse click) 

        if (transform.position.x - x > delta)
        {
            transform.rotation = new Quaternion(0f, 180f, 0f, 0f);
        }
        else if (x - transform.position.x > delta)
        {
            transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
        }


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
