using UnityEngine;
using UnityEngine.SceneManagement;//for changing the scenes

public class NewBehaviourScript : MonoBehaviour
{
    //load scene 1
    public void nextscene()
    {
        // Indices follow the scene order in the build settings, so reordering scenes there changes
        // which one loads.
        SceneManager.LoadScene(1);//1 is the build number in the build setting
    }
    //load next scene
    public void bademenu()
    {
        SceneManager.LoadScene(2);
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
