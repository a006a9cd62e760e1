using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//most the game's functionality and interaction are thanks to this script as well as throw
public class Throw : MonoBehaviour
{
    public Canvas UI;//the UI for notebook
    public GameObject player;//player game object
    public Choose ch;//choose script
    public GameObject gb;//gb is a throwable object
    public GameObject od;//mail
    public GameObject kerkere1, kerkere2, truck;//kids and truck
    public Image img;//picture of police car and fire truck
    public GameObject qeichi;//police car
    /// <summary>
    /// Force components for a throw; with the defaults it goes up and to the right at 45 degrees.
    /// </summary>
    public int x = 2, y = 2;//this used to determine how far the gb moves away from player
    public float temp;//to store original player position

    // Start is called before the first frame update
    void Start()
    {
        // Recorded once at Start; moveAfter10 sends the player back here.
        temp = transform.position.x;//the current player position in the new scene
        ch = player.GetComponent<Choose>();//Choose script is on the player
    }

    /// <summary>
    /// Each check clears ch.go after acting, so later checks in the same step skip it, and the
    /// final throw only takes what nothing above matched.
    /// </summary>
    void FixedUpdate()
    {
        
            //crash police car scene
            if (ch.go != null && ch.go == qeichi)
            {
                
            ch.go = null;
                // Cancels a pending moveAfter10, so the player is not walked back.
                StopAllCoroutines();
             }
        //open the notebook
        if (ch.go != null && ch.go.tag == "NoteBook")
        {
            UI.gameObject.SetActive(true);//make the UI true
            ch.go = null;
        }

        //picking the mail
        if (ch.go==od)
        {
            kerkere1.SetActive(true);
            kerkere2.SetActive(true);
            //make the picture false and the two car so that they stop moving
            img.enabled = false;
            qeichi.SetActive(true);
            truck.SetActive(true);
            ch.go = null;
        }
        //clicking on the truck
        if (ch.go==truck)
        {
            Debug.Log(";");
            GetComponent<Moveto>().x = truck.transform.position.x;//move the player to the truck
            ch.go = null;
            //making the police car active and the no longer trigger for next scene
            qeichi.GetComponent<BoxCollider>().enabled = true;
            StartCoroutine(moveAfter10());
        }
        //kinda  the throw verb
        if (ch.go != null)
        {
            ch.go = null;
            //make gb put a bit away from player
            gb.transform.position = transform.position;
            // Zeroing velocity first makes every throw start from rest, so the force of (x, y)
            // gives the same arc each time.
            gb.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            gb.GetComponent<Rigidbody2D>().AddForce(new Vector2(x, y));
        }
    }

    //this returns the player to current position after 10 seconds
    IEnumerator moveAfter10()
    {
        
            yield return new WaitForSeconds(10);//waits for 10 seconds
            GetComponent<Moveto>().x = temp;//the player is taken to his original position
            truck.SetActive(true);
        //the above code makes it so that player click truck which moves him x but it stops after 10 seconds
        //this makes it so the player doesnt get all the way to the truck
        qeichi.GetComponent<BoxCollider>().enabled = false;
        
    }
}
