using UnityEngine;

//this script makes sure that the music game object only exists once
//the game object is instanciated when the music object is created
//and the game object is dont destroy
public class Sound : MonoBehaviour
{
    public static Sound intance;
    public GameObject Music;
    void Awake()
    {
        // The first instance keeps its Music across scene loads; any later instance destroys its
        // own Music, so only one copy plays.
        if(intance==null)
        {
            intance = this;
        }
        if (intance == this)
        {

            DontDestroyOnLoad(Music); //doesnt destroy it when load scene
        }
        else
        {
            Destroy(Music);//the music already exists
        }
     
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
