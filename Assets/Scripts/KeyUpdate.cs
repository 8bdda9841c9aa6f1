/*
 * Turns a press of number keys 1 to 8 into one played note, and undoes it on release. A press
 * spawns a key highlight sprite and a fading note animation, nudges the matching number sprite
 * down, and plays that key's sound clip. Update does nothing while com_public reports a pause;
 * otherwise it checks for a release first and looks for new presses only while Interval is false.
 * PreKey and Timer keep a single key active at a time. A release sets Interval, and a 0.15 s
 * Invoke of Wait clears it, leaving a short gap before the next press.
 */
using UnityEngine;

public class KeyUpdate : MonoBehaviour
{
    public exSprite Key;
    public exSprite[] Numbers;
    public exSpriteAnimation Notes;

    public int PreKey = 0;
    int Timer = 0;

    public bool IsKeying;
    public bool Interval;

    public static KeyUpdate KeySingle { get; private set; }
    string[] NotesName = new string[] { "U_044", "U_045", "U_046", "U_047", "U_048", "U_049", "U_050", "U_051" };
    string[] AnimName = new string[] { "Note01", "Note02", "Note03", "Note04", "Note05", "Note06", "Note07", "Note08", };
    /// <summary>
    /// Y heights for spawned note animations, indexed by key minus one, in the same order as
    /// AnimName and NotesName.
    /// </summary>
    float[] Position = new float[] { 0f, 21.6991f, 63.5484f, 89.898f, 127.0974f, 153.4471f, 106.4366f, 131.6208f };
    /// <summary>
    /// X positions of the key highlight for keys 1 to 8; for example, key 3 gives index 2 and x =
    /// -148.
    /// </summary>
    float[] KeysPos = new float[] { -342f, -246f, -148f, -51f, 48f, 145f, 243f, 341f };

    void Start()
    {
        // Must be set before InitPauseButton runs, because that method reads KeySingle.gameObject
        // to register the pause callbacks.
        KeySingle = this;
        LORVEVIK_Input.InitLORVEVIK_Input();
        InitPauseButton();
        SetPauseInvalid();
    }

    void Update()
    {
        // An Escape press on this frame skips both release and press handling.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            return;
        }

        if (com_public.IsPause())
            return;

        IsKeyUp();

        if (!Interval)
            GetInput();
    }

    void GetInput()
    {
        if (!LORVEVIK_Input.AnyKeyDown())
            return;

        for (int i = 1; i < 9; i++)
        {
            // KeyCode.Alpha0 + i runs from Alpha1 to Alpha8.
            if (LORVEVIK_Input.GetKey(KeyCode.Alpha0 + i))
            {
                // A held left mouse button cancels press handling for the whole frame.
                if (Input.GetMouseButton(0))
                    return;
                // Any further key is ignored while PreKey still records a held key.
                if (PreKey != 0)
                    return;

                if (Timer == 0)
                {
                    Timer++;
                    PreKey = i;
                    IsKeying = true;
                    InstKey(i);
                    InstNote(i);
                    ChangeNumberPos(i);
                    LORVEVIK_Sound.GetSingleton().LORVEVIK_PlaySound(NotesName[i - 1], false);
                }
            }
        }
    }

    void Wait()
    {
        Interval = false;
    }

    void IsKeyUp()
    {
        if (PreKey == 0)
            return;

        // Only the recorded key's release is handled; other keys being released do nothing.
        if (LORVEVIK_Input.GetKeyUp(KeyCode.Alpha0 + PreKey))
        {
            // If the highlight sprite no longer exists, nothing is reset here.
            if (KeySprite)
            {
                Destroy(KeySprite.gameObject);
                ResetNumberPos(PreKey);
                LORVEVIK_Sound.KillSound();
                Interval = true;
                IsKeying = false;
                PreKey = 0;
                Timer = 0;
                // Interval blocks GetInput until Wait runs 0.15 seconds later.
                Invoke("Wait", 0.15f);
            }
        }
    }

    public exSprite KeySprite;
    /// <summary>
    /// key is 1-based and is decremented to index KeysPos.
    /// </summary>
    public void InstKey(int key)
    {
        key--;
        KeySprite = Instantiate(Key);
        KeySprite.transform.position = new Vector3(KeysPos[key], -209f, 50f);
    }

    public void InstNote(int key)
    {
        key--;
        // The note spawns at x = 580 at the height for its key, then is faded through com_fadeto
        // and plays the key's animation.
        exSpriteAnimation note = Instantiate(Notes, new Vector3(580f, Position[key], 0), Quaternion.identity);
        com_fadeto.InitFadetoColor(note.gameObject, 2f, 1f, 0f);
        note.Play(AnimName[key]);
    }

    public void ChangeNumberPos(int key)
    {
        key--;
        // Moves the sprite down 4 units; ResetNumberPos adds the same 4 back, so each press must
        // be matched by exactly one reset.
        Numbers[key].transform.position -= new Vector3(0f, 4f, 0f);
    }

    public void ResetNumberPos(int key)
    {
        // 0 means no key is recorded, so there is no shifted number to restore.
        if (key == 0)
            return;
        key--;
        Numbers[key].transform.position += new Vector3(0f, 4f, 0f);
    }

    /// <summary>
    /// Although static, this depends on KeySingle already being assigned, so it works only after
    /// Start has set it.
    /// </summary>
    public static void InitPauseButton()
    {
        LORVEVIK_TouchUpdate.InitStance();
        com_public.setGameResolution(800f, 600f);
        com_public.setGameReturnLevel(0);
        com_public.setPauseFunc(KeySingle.gameObject, "OnPauseGame");
        com_public.setResumeFunc(KeySingle.gameObject, "OnResumeGame");
        com_public.InitStancePause();
        com_public.setRestartFunc(KeySingle.gameObject, "OnRestartGame");
    }

    public static void SetPauseInvalid()
    {
        LORVEVIK_TouchUpdate.setGameState(LORVEVIK_GameState.GameNothing);
    }

    public static void SetPauseUsed()
    {
        LORVEVIK_TouchUpdate.setGameState(LORVEVIK_GameState.GameRunning);
    }

    /// <summary>
    /// Called by name through com_public's pause hook. It clears the held key without starting the
    /// Interval delay, and it turns the volume down instead of killing the sound.
    /// </summary>
    void OnPauseGame()
    {
        if (KeySprite)
        {
            Destroy(KeySprite.gameObject);
            ResetNumberPos(PreKey);
            IsKeying = false;
            PreKey = 0;
            Timer = 0;
        }
        LORVEVIK_Sound.GetSingleton().TurnDownVolume();
    }

    void OnResumeGame()
    {
    }


    void OnRestartGame()
    {
        LORVEVIK_Sound.GetSingleton().ClearAudioObjList();
        com_public.DisablePauseView();
    }
}
