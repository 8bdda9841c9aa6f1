/*
 * Covers pausing: the pause button, Android's back key, the pause menu's buttons, the game-state
 * gate on touches, a button's held image and the time scale saved across pauses. Level 0 is the
 * title and level 1 is GameRun.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    [Fact]
    public void ThePauseButtonAnswersOnlyAfterTheFadeIn()
    {
        Game.StartGameRun(false);
        // At 0.3 seconds FFadeIn is still up and the tap plays no U_073; by 1.1 seconds it is
        // gone, and the tap plays it and returns to the title.
        Player.Run(0.3f);
        Game.Tap("commonPauseObj");
        Assert.Equal(0, Game.Count("sound: U_073"));
        Player.Run(0.8f);
        Assert.Null(Game.Find("FFadeIn"));
        Game.Tap("commonPauseObj");
        Assert.Equal(1, Game.Count("sound: U_073"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void AndroidBackReturnsToTheTitle()
    {
        Game.Start(RuntimePlatform.Android);
        Application.LoadLevel("GameRun");
        Player.Run(1.1f);
        // Escape on Android returns to the title and leaves the player running.
        Game.Key(KeyCode.Escape, true);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Player.running);
    }

    [Fact]
    public void ThePauseMenuEndsTheNoteAndGoesOnRestartsOrReturns()
    {
        Game.StartGameRun();
        Game.Key(KeyCode.Alpha2, true);
        com_public.InitPauseView();
        Player.Frame();
        // The open menu holds timeScale at 0 and has ended the held note.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(KeyUpdate.KeySingle.KeySprite == null);
        Game.Tap("com_goon");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Game.Find("common_PauseView").activeSelf);
        Assert.Null(Game.Find("com_blacks"));

        com_public.InitPauseView();
        Player.Frame();
        Assert.Equal(0.5f, Game.Sprite("com_blacks").color.a);
        Game.Tap("com_restart");
        Assert.Equal(2, Game.Count("level: GameRun"));
        Assert.Equal(1f, Time.timeScale);

        Player.Run(1.1f);
        com_public.InitPauseView();
        Player.Frame();
        Game.Tap("com_return");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TouchesAnswerOnlyTheLayersOfTheGameState()
    {
        Game.StartGameRun();
        // GameNothing ignores Key4, GamePauseing ignores the pause button, and GameRunning ignores
        // the menu's go-on, which leaves timeScale at 0.
        LORVEVIK_TouchUpdate.setGameState(LORVEVIK_GameState.GameNothing);
        Game.Tap("Key4");
        Assert.Equal(0, Game.Count("sound: U_047"));
        LORVEVIK_TouchUpdate.setGameState(LORVEVIK_GameState.GamePauseing);
        Game.Tap("commonPauseObj");
        Assert.Equal(1, Application.loadedLevel);

        com_public.InitPauseView();
        Player.Frame();
        LORVEVIK_TouchUpdate.setGameState(LORVEVIK_GameState.GameRunning);
        Game.Tap("com_goon");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void AButtonShowsItsClickImageWhileHeld()
    {
        Game.StartGameRun();
        exSprite pause = Game.Sprite("commonPauseObj");
        Game.Touch(pause.gameObject);
        // The held button shows its _1 element, and moving the touch onto Key1 gives back _0.
        Assert.Equal("com_pause_btn_1", Game.Element(pause));
        Game.Touch(Game.Find("Key1"));
        Assert.Equal("com_pause_btn_0", Game.Element(pause));
    }

    [Fact]
    public void ASecondPauseKeepsTheFirstTimeScaleAndResumeRestoresIt()
    {
        Game.Start();
        Time.timeScale = 0.5f;
        com_public.setGamePause();
        // The second pause keeps the saved 0.5, which resume restores; a resume while not paused
        // leaves the hand-set 2.
        com_public.setGamePause();
        Assert.True(com_public.IsPause());
        com_public.setGameResume();
        Assert.Equal(0.5f, Time.timeScale);
        Time.timeScale = 2f;
        com_public.setGameResume();
        Assert.Equal(2f, Time.timeScale);
    }
}
