/*
 * Turns touch hover over a piano key into a note: unless KeyUpdate is keying, and only when no key
 * is down and the gap is over, it records WhichKey in KeyUpdate, shows the key and note visuals
 * and plays the matching sound; leaving or releasing removes the key sprite, stops the sound and
 * blocks new keys for 0.15 seconds.
 */
using UnityEngine;

public class Key : LORVEVIK_Button
{
    public static Key Single { get; private set; }
    string[] NotesName = new string[] { "U_044", "U_045", "U_046", "U_047", "U_048", "U_049", "U_050", "U_051" };
    BoxCollider BC;
    public int WhichKey;
    void Start()
    {
        Single = this;
        RegisterEvent("Key_1", 3);
        BC = gameObject.AddComponent<BoxCollider>();
        BC.isTrigger = true;
    }
    void Update()
    {
        // The trigger collider is switched off while paused, so keys get no touches then.
        if (com_public.IsPause())
            BC.enabled = false;
        else
            BC.enabled = true;
    }
    public override void onHover()
    {
        if (KeyUpdate.KeySingle.IsKeying)
            return;
        if (!KeyUpdate.KeySingle.Interval && KeyUpdate.KeySingle.PreKey == 0)
        {
            KeyUpdate.KeySingle.PreKey = WhichKey;
            KeyUpdate.KeySingle.InstKey(WhichKey);
            KeyUpdate.KeySingle.InstNote(WhichKey);
            KeyUpdate.KeySingle.ChangeNumberPos(WhichKey);
            // WhichKey is 1-based: key 1 plays NotesName[0], so valid keys run from 1 to 8.
            LORVEVIK_Sound.GetSingleton().LORVEVIK_PlaySound(NotesName[WhichKey - 1]);
        }
    }
	public override void onLeave()
	{
		OnTouchOver();
	}
	public override void onClickup()
	{
		OnTouchOver();
	}
    void OnTouchOver()
    {
        if (KeyUpdate.KeySingle.IsKeying)
            return;
        if (KeyUpdate.KeySingle.KeySprite)
        {
            GameObject.Destroy(KeyUpdate.KeySingle.KeySprite.gameObject);
            KeyUpdate.KeySingle.ResetNumberPos(KeyUpdate.KeySingle.PreKey);
            KeyUpdate.KeySingle.PreKey = 0;
            KeyUpdate.KeySingle.Interval = true;
	        Input.ResetInputAxes();
			LORVEVIK_Sound.KillSound();
            Invoke("Wait", 0.15f);
        }
    }
    void Wait()
    {
        KeyUpdate.KeySingle.Interval = false;
    }
}
