/*
 * Scripts a two-step move for the player and kid: Start caches both Moveto components, and each
 * call to static run sets new target x values, stepping runState 0 to 1 to -1 so later calls only
 * log.
 */
using UnityEngine;

public class Func : MonoBehaviour
{
    public GameObject player;
    public GameObject kid;
    /// <summary>
    /// Static so run can use them; Start must run first to fill them.
    /// </summary>
    private static Moveto kmt, pmt = null;
    public static int runState;
    
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        kid = GameObject.Find("Kid");
        if (kid == null)
        {
            Debug.Log("kid is null");
        }
        else
        {
            Debug.Log("kid is not null");
        }
       kmt = kid.GetComponent<Moveto>();
        pmt = player.GetComponent<Moveto>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static void run()
    {
        if (runState == 0)
        {
            Debug.Log("first time");
            pmt.x = 0;
            kmt.x = 5;
            runState = 1;
        }
        else if (runState == 1)
        {
            Debug.Log("second time");
            pmt.x = 3;
            kmt.x = 15;
            runState = -1;
        }
        else
        {
            Debug.Log("no time :|");
            return;
        }
        
    }

}
