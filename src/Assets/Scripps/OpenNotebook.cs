using UnityEngine;

public class OpenNotebook : MonoBehaviour
{
    //c is the pop up for notebook, od is mail
    public Canvas c;
    public GameObject image,od;
    private int b=0;
    //this functions pauses the game, make the notebook appear
    // and when movign to scene 3, mail appear
    public void open()
    {
        Time.timeScale = 0;//this pauses the game
        c.gameObject.SetActive(true);

        // b lets the mail appear only once, the first time the notebook opens while image is
        // active.
        if (image.activeSelf&&b==0)
        {
            od.SetActive(true);
            b += 1;
        }
    }
    public void close()
    {
        Time.timeScale = 1;//this make the game continue
        c.gameObject.SetActive(false);
    }
}
