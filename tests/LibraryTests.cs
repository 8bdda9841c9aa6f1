/*
 * Exercises shared helpers from the title's first frame: sound playback and its cleanup list, the
 * Proxy store, the fade, move and scale tweens, the input wrapper's init check and the ComWire
 * calls on Linux.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void SoundsReturnTheirLengthAndTheListedOnesAreSilencedOrCleared()
    {
        Game.Start();
        // The return is the clip length, and 0 for an unknown name.
        Assert.Equal(0.5f, com_sound.common_PlaySound("U_069"));
        Assert.Equal(0f, com_sound.common_PlaySound("U_999"));
        LORVEVIK_Sound sound = LORVEVIK_Sound.GetSingleton();
        sound.LORVEVIK_PlaySound("U_044");
        sound.LORVEVIK_PlaySound("U_045", true);
        // Collected before the clearing, so the destroyed objects can still be checked.
        GameObject[] listed = Player.objects.Where(g => g.name == "LORVEVIK_sound").ToArray();
        sound.TurnDownVolume();
        Assert.All(listed, g => Assert.Equal(0f, g.GetComponent<AudioSource>().volume));
        sound.ClearAudioObjList();
        // The destruction shows after this frame, when each listed object compares equal to null.
        Player.Frame();
        Assert.All(listed, g => Assert.True(g == null));
        Assert.Equal(1, Game.Count("sound: U_045"));
    }

    [Fact]
    public void ProxyKeepsOneObjectAKey()
    {
        Proxy.clearProxy();
        Proxy.addProxy("a", "first");
        // A second add under the same key replaces the first object.
        Proxy.addProxy("a", "second");
        Proxy.addProxy("b", "other");
        Assert.Equal("second", Proxy.getProxy<string>("a"));
        Proxy.removeProxy("a");
        Assert.Null(Proxy.getProxy<string>("a"));
        Proxy.clearProxy();
        Assert.Null(Proxy.getProxy<string>("b"));
    }

    [Fact]
    public void FadesAndMovesEaseToExactlyTheirEndAndRemoveThemselves()
    {
        Game.Start();
        GameObject g = new GameObject("eased");
        g.AddComponent<exSprite>();
        com_fadeto.InitFadetoColor(g, 0.5f, 0.3f, 1f);
        com_moveto.InitMoveTo(g, new Vector3(10f, 20f, 0f), 0.5f);
        com_moveto.InitScaleTo(g, new Vector3(2f, 3f, 1f), 0.5f);
        Player.Frame();
        Player.Frame();
        Assert.InRange(g.GetComponent<exSprite>().color.a, 0.31f, 0.99f);
        // Two frames leave the alpha strictly between its ends, and 0.5 seconds more pass every
        // tween's end; each must land exactly on its target and remove its own component.
        Player.Run(0.5f);
        Assert.Equal(0.3f, g.GetComponent<exSprite>().color.a);
        Assert.Equal((10f, 20f), (g.transform.position.x, g.transform.position.y));
        Assert.Equal((2f, 3f), (g.transform.localScale.x, g.transform.localScale.y));
        Assert.Null(g.GetComponent<com_fadeto>());
        Assert.Null(g.GetComponent<com_moveto>());
    }

    [Fact]
    public void InputBeforeItsInitLogsAnErrorAndComWireAnswersNothingOffIos()
    {
        Game.Start();
        Input.SetKey(KeyCode.Alpha1, true);
        // Before InitLORVEVIK_Input, GetKey reads false and InputString null even with the key
        // down, and each call logs the init message, hence the count of 2.
        Assert.False(LORVEVIK_Input.GetKey(KeyCode.Alpha1));
        Assert.Null(LORVEVIK_Input.InputString());
        Assert.Equal(2, Game.Count("must call the function: LORVEVIK_Input.InitLORVEVIK_Input()"));
        LORVEVIK_Input.InitLORVEVIK_Input();
        Assert.True(LORVEVIK_Input.GetKey(KeyCode.Alpha1));

        Assert.Equal(0, ComWireSDK.StartComWire());
        Assert.False(ComWireSDK.DidHeadSetDetected());
        Assert.Equal(0f, ComWireSDK.GetAvgDistortion());
    }
}
