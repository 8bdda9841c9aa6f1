using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton that plays sounds from the Resources "sound" folder and lists them, so that they can
/// be faded out, silenced or removed together.
/// </summary>
public class LORVEVIK_Sound
{
    private static LORVEVIK_Sound single = null;

    private static List<GameObject> audioObjList = new List<GameObject>();

    public static LORVEVIK_Sound GetSingleton()
    {
        if (single == null)
            single = new LORVEVIK_Sound();

        return single;
    }

    /// <summary>
    /// Returns the clip's length, or 0 when no clip loads under that name.
    /// </summary>
    public float LORVEVIK_PlaySound(string file, bool des = false)
    {
        AudioClip clip = Resources.Load("sound/" + file, typeof(AudioClip)) as AudioClip;
        if (clip == null)
            return 0f;

        GameObject gm = new GameObject("LORVEVIK_sound");
        AudioSource audioSource = gm.AddComponent<AudioSource>();
        gm.AddComponent<Receiver>();
        audioSource.PlayOneShot(clip);
        if (des)
            GameObject.DontDestroyOnLoad(gm);
        GameObject.Destroy(gm, clip.length);
        audioObjList.Add(gm);

        return clip.length;
    }

    /// <summary>
    /// Receiver fades each listed sound out and destroys it.
    /// </summary>
    public static void KillSound()
    {
        foreach (GameObject gm in audioObjList)
        {
            if (gm)
                gm.SendMessage("ReceiveMessage");
        }
        audioObjList.Clear();
    }

    public void TurnDownVolume()
    {
        foreach (GameObject gm in audioObjList)
        {
            if (gm)
                gm.GetComponent<AudioSource>().volume = 0;
        }
    }

    public void ClearAudioObjList()
    {
        foreach (GameObject gm in audioObjList)
        {
            if (gm)
                GameObject.Destroy(gm);
        }
        audioObjList.Clear();
    }
}
