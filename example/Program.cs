// Does the host's part, as Unity and the game's scenes do: builds the menu (scene 0) and the game
// (scene 1), fills the scripts' inspector fields, takes the player's clicks, button presses and
// axes from standard input, one a line, and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    static void Main()
    {
        Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    //registers the scenes as the build settings do (scene 2 has nothing of its own) and loads the menu
    public static void Load()
    {
        // Scene 2 builds nothing, so loading it leaves only the objects kept across loads.
        SceneManager.scenes = new List<Action> { Menu, Level, () => { } };
        SceneManager.LoadScene(0);
    }

    //click X Y, press NAME, axis NAME VALUE or wait SECONDS; tells what the scene looks like after it
    public static string Run(string line)
    {
        var words = line.Split(' ');
        // Debug.Log writes to the console, so standard output is swapped for a buffer while the
        // command runs; its lines are reported below, after the old writer is put back.
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        if (words[0] == "click")
        {
            Input.Click(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
            // The click is down for this one step only, since Step clears it, so a script reads it
            // once.
            Engine.Step();
        }
        else if (words[0] == "press")
        {
            // A press runs the handler at once, with no frame stepped.
            GameObject.Find(words[1])?.GetComponent<Button>()?.onClick();//a hidden button is not there
        }
        else if (words[0] == "axis")
        {
            // An axis keeps its value for every step after, until it is set again.
            Input.SetAxis(words[1], float.Parse(words[2]));
        }
        else if (words[0] == "wait")
        {
            // One step per fixed time step, rounded: wait 0.5 is 0.5 / 0.02 = 25 steps, and wait
            // 5.1 is about 255.
            for (int i = 0; i < Math.Round(float.Parse(words[1]) / Time.fixedDeltaTime); i++) Engine.Step();
        }
        Console.SetOut(console);

        var text = "scene " + SceneManager.GetActiveScene().buildIndex + ", time scale " + Time.timeScale + "\n";
        // Only active objects are listed, so a hidden one shows only once it is made active.
        foreach (var go in GameObject.FindObjectsOfType<GameObject>())
        {
            text += $"  {go.name} ({go.transform.position.x:0.00}, {go.transform.position.y:0.00})\n";
        }
        //collapsed as the console does
        foreach (var same in log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).GroupBy(l => l))
        {
            text += $"  log x{same.Count()}: {same.Key}\n";
        }
        return text;
    }

    static GameObject Make(string name, string tag, float x, float y)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    //scene 0: the music and the play button
    static void Menu()
    {
        var music = Make("Music", "Untagged", 0, 0);
        music.AddComponent<Sound>().Music = music;
        var play = Make("play", "Untagged", 2, -3);
        play.AddComponent<Button>().onClick = play.AddComponent<NewBehaviourScript>().nextscene;
    }

    //scene 1: things stand at y 1, the ground lies below them at y -1
    static void Level()
    {
        Make("Main Camera", "MainCamera", -4, 0).AddComponent<Camera>();
        // The box is 100 by 1 about (20, -1), so it takes clicks with x from -30 to 70 and y from
        // -1.5 to -0.5.
        Make("ground", "movable", 20, -1).AddComponent<BoxCollider>().size = new Vector3(100, 1, 1);

        var player = Make("Player", "Untagged", -2, 0);
        player.AddComponent<Animator>();
        var mt = player.AddComponent<Moveto>();
        mt.x = -2;
        mt.speed = 0.05f;
        var ch = player.AddComponent<Choose>();
        var th = player.AddComponent<Throw>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CompletePlayerController>().speed = 10;

        var kid = Make("Kid", "Run", 8, 1);
        // With its collider off, a click on the kid hits nothing.
        kid.AddComponent<BoxCollider>().enabled = false;
        var kmt = kid.AddComponent<Moveto>();
        kmt.x = 8;
        kmt.speed = 0.05f;

        Make("book", "NoteBook", 2, 1).AddComponent<BoxCollider>();
        Make("item", "Pickable", 4, 1).AddComponent<BoxCollider>();
        var gb = Make("gb", "Throwable", 6, 1);
        gb.AddComponent<BoxCollider>();
        gb.AddComponent<Rigidbody2D>();
        Make("obj", "Obj", 10, 1).AddComponent<BoxCollider>();
        var image = Make("Image", "Untagged", 12, 1);
        var canvas = Make("canvas", "Untagged", 14, 1);
        var od = Make("mail", "Pickable", 16, 1);
        od.AddComponent<BoxCollider>();
        var kerkere1 = Make("kerkere1", "Untagged", 18, 1);
        var k1 = kerkere1.AddComponent<MovetoY>();
        k1.x = 22;
        k1.speed = 0.02f;
        var kerkere2 = Make("kerkere2", "Untagged", 20, 1);
        var k2 = kerkere2.AddComponent<MovetoY>();
        k2.x = 12;
        k2.speed = 0.02f;
        var qeichi = Make("qeichi", "Throwable", 30, 1);
        qeichi.AddComponent<BoxCollider>().enabled = false;
        var truck = Make("truck", "Throwable", 60, 1);
        truck.AddComponent<BoxCollider>();
        var next = Make("next", "Untagged", -6, -3);
        next.AddComponent<Button>().onClick = next.AddComponent<NewBehaviourScript>().bademenu;
        Make("func", "Untagged", -8, -3).AddComponent<Func>();

        var on = Make("notebook", "Untagged", -10, -3).AddComponent<OpenNotebook>();
        on.gameObject.AddComponent<Button>().onClick = on.open;
        on.c = canvas.AddComponent<Canvas>();
        on.image = image;
        on.od = od;
        var close = Make("close", "Untagged", -12, -3);
        close.transform.parent = canvas.transform;//shown with the notebook
        close.AddComponent<Button>().onClick = on.close;

        ch.next = next.GetComponent<Button>();
        ch.image = image;
        th.UI = on.c;
        th.player = player;
        th.gb = gb;
        th.od = od;
        th.kerkere1 = kerkere1;
        th.kerkere2 = kerkere2;
        th.truck = truck;
        th.img = image.AddComponent<Image>();
        th.qeichi = qeichi;
        th.x = 50;
        th.y = 50;
        // Hidden last, after every field is filled: Find sees only active objects, so these are
        // reached through the fields alone. The Awake at the scene load also skips them until they
        // are shown.
        foreach (var hidden in new[] { image, canvas, od, kerkere1, kerkere2, qeichi, truck, next }) hidden.SetActive(false);
    }
}
