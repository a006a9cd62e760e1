/*
 * Drives the game through Game.Run with the same command lines the example reads, then checks
 * positions, components and engine state. Play resets the static engine and game state before
 * loading the menu, and Run feeds more commands into the running scene. A wait of S seconds runs
 * Math.Round(S / 0.02) engine steps, and each click runs one more.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

//the engine's state is global, so the tests of this one class run one at a time
public class JobTests
{
    //looks at the picture, opens the notebook so that the mail appears, closes it and picks the mail
    static readonly string[] Mail = { "press play", "click 10 1", "press notebook", "press close", "click 16 1", "wait 8" };
    //picks the notebook, runs with the kid and waits for the next button
    static readonly string[] KidRun = { "click 2 1", "wait 2", "click 8 1", "wait 5.1" };

    //starts the game anew from the menu, as the example does
    static void Play(params string[] commands)
    {
        // Destroy removes the active objects, kept ones included. Game.Load's scene load then
        // removes every remaining object that is not kept, the inactive ones among them.
        foreach (var go in GameObject.FindObjectsOfType<GameObject>()) Object.Destroy(go);
        // A scale of 0 left by an earlier test would stop the fixed steps and Time.time in this
        // one.
        Time.timeScale = 1;
        // These static fields outlive scene loads. So do the axes, which stay in Input's
        // dictionary until they are set again.
        Func.runState = 0;
        Sound.intance = null;
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Game.Load();
        Run(commands);
    }

    static void Run(params string[] commands)
    {
        foreach (var command in commands) Game.Run(command);
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static float X(string name) => Find(name).transform.position.x;
    static Moveto Target(string name) => Find(name).GetComponent<Moveto>();

    [Fact]
    public void Walk()
    {
        // The point (-6, -1) hits the ground, whose 100-wide box centred at x 20 spans x -30 to 70
        // and y -1.5 to -0.5; wait 0.5 is 25 steps.
        Play("press play", "click -6 -1", "wait 0.5");
        Assert.InRange(X("Player"), -3.26f, -3.24f);
        Assert.Equal(180f, Find("Player").transform.rotation.y);
        Assert.False(Find("Player").GetComponent<Animator>().GetBool("isIdle"));
        Run("wait 2");
        Assert.InRange(X("Player"), -6.05f, -5.9f);
        Assert.True(Find("Player").GetComponent<Animator>().GetBool("isIdle"));
        Run("click 0 -1", "wait 0.1");
        Assert.Equal(0f, Find("Player").transform.rotation.y);
    }

    [Fact]
    public void PickUp()
    {
        Play("press play", "click 4 1", "wait 2");
        Assert.NotNull(Find("item"));
        Run("wait 1");
        Assert.Null(Find("item"));
        Assert.True(Find("gb").GetComponent<Rigidbody2D>().velocity.x > 0);
        //the ground clicked on the way: the item is picked, the ground stays
        Play("press play", "click 4 1", "wait 1", "click 0 -1", "wait 1");
        Assert.Null(Find("item"));
        Assert.NotNull(Find("ground"));
    }

    [Fact]
    public void ThrowGb()
    {
        Play("press play", "click 6 1", "wait 0.5");
        var gb = Find("gb").transform.position;
        Assert.InRange(gb.x, -1.5f, -1.45f);//put at the player, then off
        Assert.InRange(gb.y, 0.5f, 0.55f);
    }

    [Fact]
    public void NotebookInTheWorld()
    {
        Play("press play", "click 2 1");
        Assert.True(Find("Kid").GetComponent<BoxCollider>().enabled);
        Run("wait 2");
        Assert.Null(Find("book"));
        Assert.NotNull(Find("canvas"));
    }

    [Fact]
    public void Look()
    {
        Play("press play", "click 10 1");
        Assert.NotNull(Find("Image"));
        Run("wait 5");
        Assert.InRange(X("Player"), 8.9f, 9.05f);
    }

    [Fact]
    public void NotebookButton()
    {
        Play("press play", "press notebook", "click 4 1", "wait 1");
        // The notebook button is expected to pause the game, so the click and wait after it run no
        // fixed steps and the player stays at x -2.
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("canvas"));
        Assert.Null(Find("mail"));
        Assert.Equal(-2f, X("Player"));
        Run("press close");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("canvas"));
        // The mail was absent when the notebook first opened; after the picture at (10, 1) is
        // looked at, it is expected to appear.
        Run("click 10 1", "press notebook");
        Assert.NotNull(Find("mail"));
    }

    [Fact]
    public void TheMail()
    {
        Play(Mail);
        Assert.Null(Find("mail"));
        Assert.NotNull(Find("kerkere1"));
        Assert.NotNull(Find("kerkere2"));
        Assert.NotNull(Find("qeichi"));
        Assert.NotNull(Find("truck"));
        Assert.False(Find("Image").GetComponent<Image>().enabled);
    }

    [Fact]
    public void TheTruck()
    {
        Play(Mail);
        Run("click 60 1", "wait 5");
        Assert.Equal(60f, Target("Player").x);
        Assert.True(Find("qeichi").GetComponent<BoxCollider>().enabled);
        Run("wait 5.5");
        Assert.Equal(-2f, Target("Player").x);
        Assert.False(Find("qeichi").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void ThePoliceCar()
    {
        Play(Mail);
        Run("click 60 1", "wait 2", "click 30 1", "wait 15");
        Assert.InRange(X("Player"), 29.9f, 30.05f);
    }

    [Fact]
    public void RunWithTheKid()
    {
        Play("press play", "click 2 1", "wait 2", "click 8 1");
        Assert.Equal(0f, Target("Player").x);
        Assert.Equal(5f, Target("Kid").x);
        // Here wait 4.9 is 245 steps, too few for the next button. The 0.2 after it adds 10 more.
        Run("wait 4.9");
        Assert.Null(Find("next"));
        Run("wait 0.2", "click 5 1");
        Assert.NotNull(Find("next"));
        Assert.Equal(3f, Target("Player").x);
        Assert.Equal(15f, Target("Kid").x);
    }

    [Fact]
    public void Scenes()
    {
        Play("press play");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(Find("play"));
        Run(KidRun);
        Run("press next");
        // Scene 2's builder is empty, so only kept objects remain after the load.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(Find("Player"));
    }

    [Fact]
    public void Music()
    {
        Play("press play");
        Run(KidRun);
        Run("press next");
        Assert.Single(GameObject.FindObjectsOfType<GameObject>(), go => go.name == "Music");
        // Loaded directly, the menu builds another music object, yet Single expects just one
        // active object of that name.
        SceneManager.LoadScene(0);//the menu again
        Assert.Single(GameObject.FindObjectsOfType<GameObject>(), go => go.name == "Music");
    }

    [Fact]
    public void PhysicsController()
    {
        Play("press play", "axis Horizontal 1", "axis Vertical -1", "wait 0.1");
        var velocity = Find("Player").GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(1f, velocity.x, 3);
        Assert.Equal(-1f, velocity.y, 3);
    }

    [Fact]
    public void KidsWalkWithoutAnimator()
    {
        Play(Mail);
        Assert.Equal(0f, Find("kerkere1").transform.rotation.y);
        Assert.Equal(180f, Find("kerkere2").transform.rotation.y);
        Run("wait 8");
        Assert.InRange(X("kerkere1"), 21.95f, 22.05f);
        Assert.InRange(X("kerkere2"), 11.95f, 12.05f);
    }

    [Fact]
    public void HarmlessMistakes()
    {
        //a click where nothing is
        Play("press play", "click 0 5", "wait 1");
        // Nothing stands at (0, 5): the other colliders lie at y 1 with boxes 1 high, and the
        // ground's box ends at y -0.5.
        Assert.Null(Find("Player").GetComponent<Choose>().selected);
        Assert.Equal(-2f, X("Player"));
        //a third click on the kid
        Run(KidRun);
        Run("click 5 1", "wait 5", "click 15 1", "wait 2");
        Assert.Equal(3f, Target("Player").x);
        Assert.Equal(15f, Target("Kid").x);
        //the notebook opened a second time with the picture shown
        Run("press close", "click 10 1", "press notebook", "press close", "click 16 1", "wait 6", "press notebook");
        Assert.Null(Find("mail"));
    }
}
