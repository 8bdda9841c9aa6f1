/*
 * Plays an AudioClip loaded by name from Resources/sound through a lazily created singleton. Each
 * call creates a temporary GameObject with its own AudioSource, plays the clip once, and schedules
 * the object's destruction after the clip's length. A missing clip plays nothing and returns 0.
 */
using UnityEngine;

public class com_sound
{
    public com_sound()
    {
    }

    //获取单例对象
    public static com_sound getSingleton()
    {
        if (single == null)
            single = new com_sound();

        return single;
    }


    //声明单例
    private static com_sound single = null;


    //播放声音
    private float PlaySound(string file, bool des)
    {
        AudioClip clip = getSoundClip(file);

        if (clip != null)
        {
            GameObject gm = new GameObject("common_sound");
            gm.transform.position = new Vector3(0, 0, 0);
            AudioSource audioSource = gm.AddComponent<AudioSource>();

            audioSource.PlayOneShot(clip);
            // With des set, the object survives a scene load so the sound is not cut off; it is
            // still destroyed after clip.length.
            if (des)
                GameObject.DontDestroyOnLoad(gm);

            GameObject.Destroy(gm, clip.length);

            // Returning the clip length lets callers wait until the sound has finished.
            return clip.length;
        }

        return 0f;
    }

    //通过文件名获取Clip对象
    private AudioClip getSoundClip(string str)
    {
        // Resources.Load paths are relative to a Resources folder and leave out the file
        // extension.
        string path = "sound/" + str;

        AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;

        return clip;
    }

    //外部调用函数
    public static float common_PlaySound(string sound_file_name, bool des = false)
    {
        com_sound sound = getSingleton();
        return sound.PlaySound(sound_file_name, des);
    }


}
