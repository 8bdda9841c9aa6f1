/*
 * Checks the title scene: the splash on a first start, the language child kept for the current
 * culture, the Android screen setup and registration call, and the menu buttons and Escape.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void SplashShowsOnTheFirstLoadOnlyAndFadesOutWithinOneSecond()
    {
        // A private static, set by reflection to true, the value under which the splash shows.
        typeof(OnStart).GetField("isStartUp", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        Game.Start();
        exSprite splash = Game.Sprite("splash");
        Assert.True(splash.gameObject.activeSelf);
        Player.Run(0.75f);
        Assert.InRange(splash.color.a, 0.4f, 0.6f);
        // The alpha is near half at 0.75 seconds and the splash is hidden by 1.05.
        Player.Run(0.3f);
        Assert.False(splash.gameObject.activeSelf);

        Application.LoadLevel(0);
        Player.Frame();
        Player.Frame();
        Assert.False(Game.Find("splash").activeSelf);
    }

    [Fact]
    public void OnlyTheChildOfTheMachinesLanguageStays()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("es-ES");
        try
        {
            Game.Start();
        }
        finally
        {
            // Put back in finally so the other tests keep the machine's culture.
            CultureInfo.CurrentCulture = culture;
        }
        Assert.True(Game.Find("es").activeSelf);
        Assert.False(Game.Find("en").activeSelf);
    }

    [Fact]
    public void OnAndroidTheScreenIsSetAndTheRegistrationCallIsMade()
    {
        Game.Start(RuntimePlatform.Android);
        Application.LoadLevel(0);
        Player.Frame();
        // The next frame undoes both changes: the screen returns to 800 by 600 and the
        // orthographic size to 300, half the screen height at one unit a pixel.
        Screen.SetResolution(1024, 768, false);
        Camera.main.orthographicSize = 5f;
        Player.Frame();
        Assert.Equal(300f, Camera.main.orthographicSize);
        Assert.Equal((800, 600), (Screen.width, Screen.height));
        Assert.Equal(2, Game.Count("java: com.talrito.registerlib.Pelrolia_ServiceConnect.ConnectionFromService(com.unity3d.player.UnityPlayer.currentActivity)"));
    }

    [Fact]
    public void ButtonsActOnceButton2LoadsGameRunButton1AndEscapeQuit()
    {
        Game.Start();
        Game.Tap("Button0");
        // The second tap on Button0 plays no sound, because each button acts once.
        Game.Tap("Button0");
        Assert.Equal(1, Game.Count("sound: U_074"));
        Game.Tap("Button2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(2, Game.Count("sound: U_074"));
        Assert.Equal(1, Game.Count("level: GameRun"));

        Game.Start();
        Game.Tap("Button1");
        // Button1 stops the player, and Escape logs one quit line.
        Assert.False(Player.running);

        Game.Start();
        Game.Key(KeyCode.Escape, true);
        Assert.Equal(1, Game.Count("quit"));
    }
}
