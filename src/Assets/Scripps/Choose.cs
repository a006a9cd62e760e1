using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads left clicks and sets the Moveto target x on this object according to the tag of the
/// clicked object.
/// </summary>
public class Choose : MonoBehaviour
{
    public Button next;
    public GameObject go;//go is the movable object the player picked
    public Moveto mt;
    public GameObject selected;
    public GameObject image;
    // Start is called before the first frame update
    void Start()
    {
        
        // Moveto must be on this same object, or every tagged click below throws.
        mt = gameObject.GetComponent<Moveto>();
    }
    private void FixedUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("Mouse is down");

            RaycastHit hitInfo = new RaycastHit();
            //bool holds: <mouseposition< ,<hitinfo> => the moment the player clicks, what is hit with his click, then store it in hitinfo varible
            bool holds = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo);
            if (holds) //if something hits him, then
            {
                selected = hitInfo.transform.gameObject; //store what is hit to a game object variable called  selected
                

                // Tags are compared exactly; a hit with any other tag is stored in selected but
                // nothing moves.
                if (selected.tag == "movable") //what is hit can be more than one type, hence the difference in determining how and what to do
                {
                    mt.x = hitInfo.point.x;//mt is the the player moveto script, hitinfo.point is where he clicked and the .x is the x axis hit
                }
                else if (selected.tag == "Pickable") 
                {
                    mt.x = hitInfo.point.x;
                    StartCoroutine(disableInTime());//this coroutine returns the wanted value after x seconds
                }
                else if (selected.tag == "NoteBook")
                {
                    mt.x = hitInfo.point.x;
                    // The Kid collider is switched on at the click, before the walk to the
                    // notebook ends.
                    GameObject.Find("Kid").GetComponent<BoxCollider>().enabled = true;
                    StartCoroutine(disableInTime());
                }
                else if(selected.tag== "Throwable")
                {
                    mt.x = hitInfo.point.x;
                    // Throwable objects go to go at once, without waiting for the walk to finish.
                    go = selected;
                }
                else if(selected.tag== "Obj")
                {
                    // Stops one unit short of the clicked point on x.
                    mt.x = hitInfo.point.x - 1;
                    image.SetActive(true);
                }
                else if(selected.tag == "Run")
                {
                    Func.run();
                    // The first Run click moves runState from 0 to 1, so the button only appears
                    // after that first click.
                    if(Func.runState==1)
                    {
                        StartCoroutine(moveAfter5());
                    }
                }
            }
        } else
        {
            Debug.Log("No hit");
        }
        Debug.Log("Mouse is down");
    }

    IEnumerator disableInTime() 
    {
        GameObject picked = selected;//selected changes when the player clicks something else on the way
        while (!mt.reached())//reached is a function which basically returns true or false dependind on if the player is arrived at x
        {
            yield return null;
        }
        Debug.Log("hello world");
        // Hiding the object before handing it over means Throw only sees it in go once the walk
        // has ended.
        picked.SetActive(false);
        go = picked;
    }

    IEnumerator moveAfter5()
    {
        yield return new WaitForSeconds(5);
        next.gameObject.SetActive(true);
    }
}
