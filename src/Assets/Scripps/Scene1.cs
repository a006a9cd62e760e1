using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component currently has no effect.
/// </summary>
public class  Scene1: MonoBehaviour
{
    //scene 1 scrippt
    //kinda obselete rn

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
