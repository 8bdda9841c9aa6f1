/*
 * Plays the game run's note keys by number key and by touch and checks the result: the sound line
 * logged for the key, the number label lowered while the key is held, a note spawned at x 580 that
 * drifts left, and the note ending on release.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KeyboardTests
{
    /// <summary>
    /// Game.Find takes the latest LORVEVIK_sound object, whose volume falls once the note ends.
    /// </summary>
    static AudioSource NoteSound() => Game.Find("LORVEVIK_sound").GetComponent<AudioSource>();

    [Fact]
    public void AKeyPlaysItsNoteUntilReleased()
    {
        Game.StartGameRun(false);
        Game.Key(KeyCode.Alpha3, true);
        Assert.Equal(1, Game.Count("sound: U_046"));
        Vector3 key = KeyUpdate.KeySingle.KeySprite.transform.position;
        Assert.Equal((-148f, -209f), (key.x, key.y));
        Assert.Equal(-104f, Game.Find("Number3").transform.position.y);
        GameObject note = Game.Find("Note(Clone)");
        Assert.Equal(580f, note.transform.position.x);
        Player.Run(0.2f);
        Assert.InRange(note.GetComponent<exSprite>().color.a, 0.1f, 0.9f);

        // One more frame clears the key sprite and lifts the label from -104 back to -100.
        Game.Key(KeyCode.Alpha3, false);
        Player.Frame();
        Assert.True(KeyUpdate.KeySingle.KeySprite == null);
        Assert.Equal(-100f, Game.Find("Number3").transform.position.y);
        Assert.InRange(NoteSound().volume, 0.01f, 0.99f);
    }

    [Fact]
    public void TouchOnAKeyPlaysItsNoteUntilTheTouchLeavesOrLifts()
    {
        Game.StartGameRun();
        // Game.Touch hits the object's world point, and sliding onto Number5 ends the note without
        // a lift.
        Game.Touch(Game.Find("Key5"));
        Assert.Equal(1, Game.Count("sound: U_048"));
        Assert.Equal(48f, KeyUpdate.KeySingle.KeySprite.transform.position.x);
        Game.Touch(Game.Find("Number5"));
        Player.Frame();
        Assert.True(KeyUpdate.KeySingle.KeySprite == null);
        Assert.True(NoteSound().volume < 1f);

        Game.Lift();
        Player.Run(0.2f);
        Game.Touch(Game.Find("Key1"));
        Assert.Equal(1, Game.Count("sound: U_044"));
        Game.Lift();
        Player.Frame();
        Assert.True(KeyUpdate.KeySingle.KeySprite == null);
        Assert.Equal(0, KeyUpdate.KeySingle.PreKey);
    }

    [Fact]
    public void NotesFlyLeftAndAreDestroyedPastTheLeftEdge()
    {
        Game.StartGameRun(false);
        Game.Key(KeyCode.Alpha1, true);
        Game.Key(KeyCode.Alpha1, false);
        GameObject note = Game.Find("Note(Clone)");
        // After 3.8 seconds the note is between -580 and -500, and 0.2 seconds more carry it past
        // the edge.
        Player.Run(3.8f);
        Assert.InRange(note.transform.position.x, -580f, -500f);
        Player.Run(0.2f);
        Assert.True(note == null);
    }

    [Fact]
    public void OneNoteAtATimeAndNoneInTheIntervalAfterARelease()
    {
        Game.StartGameRun(false);
        Game.Key(KeyCode.Alpha3, true);
        Game.Key(KeyCode.Alpha5, true);
        Assert.Equal(3, KeyUpdate.KeySingle.PreKey);
        Game.Key(KeyCode.Alpha5, false);
        Game.Key(KeyCode.Alpha3, false);
        // Within the interval after the last release a press plays nothing, while 0.15 seconds
        // later the same key plays and a second note appears.
        Game.Key(KeyCode.Alpha5, true);
        Game.Key(KeyCode.Alpha5, false);
        Assert.Equal(0, Game.Count("sound: U_048"));

        Player.Run(0.15f);
        Game.Key(KeyCode.Alpha5, true);
        Assert.Equal(1, Game.Count("sound: U_048"));
        Assert.Equal(2, Player.objects.Count(g => g.name == "Note(Clone)"));
    }
}
