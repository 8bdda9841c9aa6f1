using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The game keeps static state, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the levels that the start builds through the player loop, in process.
/// </summary>
static class Game
{
    static StringWriter output;

    /// <summary>The title's first frame, with the game's static state as at a start.</summary>
    public static void Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        output = new StringWriter();
        Console.SetOut(output);
        Application.platform = platform;
        com_public.setGameResume();
        LORVEVIK_TouchUpdate.setGameState(LORVEVIK_GameState.GameRunning);
        Levels.Register();
        Player.Start();
        Player.Frame();
    }

    /// <summary>GameRun, after its one-second fade-in where faded.</summary>
    public static void StartGameRun(bool faded = true)
    {
        Start();
        Application.LoadLevel("GameRun");
        Player.Frame();
        Player.Frame();
        if (faded)
            Player.Run(1.1f);
    }

    public static GameObject Find(string name) => Player.objects.LastOrDefault(g => g.name == name);

    public static exSprite Sprite(string name) => Find(name).GetComponent<exSprite>();

    public static string Element(exSprite s) => s.atlas.elements[s.index].name;

    /// <summary>Camera at 0, 0, one unit a pixel: the pixel is the world point plus half the screen.</summary>
    public static void Touch(GameObject g)
    {
        Vector3 p = g.transform.position;
        Input.SetTouch(new Vector3(p.x + 400f, p.y + 300f), true);
        Player.Frame();
    }

    public static void Lift()
    {
        Input.SetTouch(Input.mousePosition, false);
        Player.Frame();
    }

    public static void Tap(string name)
    {
        Touch(Find(name));
        Lift();
    }

    public static void Key(KeyCode key, bool pressed)
    {
        Input.SetKey(key, pressed);
        Player.Frame();
    }

    public static int Count(string line) => output.ToString().Split('\n').Count(l => l.Trim() == line);
}
