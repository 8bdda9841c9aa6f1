// Stand-in for the ex2D sprite plug-in (exAtlas, exSprite, exSpriteAnimClip, exSpriteAnimation):
// nothing is drawn; it keeps the sprite state that the scripts set and read, and plays clips.
using System;
using System.Collections.Generic;
using UnityEngine;

public class exAtlas : ScriptableObject
{
    public class Element
    {
        public string name;
        public int width, height;
    }

    public Element[] elements;

    /// <summary>-1 where there is no element of that name.</summary>
    public int GetIndexByName(string name) => Array.FindIndex(elements, e => e.name == name);
}

public class exSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
    public exAtlas atlas;
    public int index = -1;
    public float width, height;

    /// <summary>Takes width and height from the atlas element.</summary>
    public void SetSprite(exAtlas atlas, int index, bool option = false)
    {
        this.atlas = atlas;
        this.index = index;
        width = atlas.elements[index].width;
        height = atlas.elements[index].height;
    }
}

public class exSpriteAnimClip : ScriptableObject
{
    public enum StopAction { DoNothing, Destroy }

    public class FrameInfo
    {
        public exAtlas atlas;
        public int index;
        public float length;
    }

    public StopAction stopAction;
    public float speed = 1f;
    public float length;
    public List<FrameInfo> frameInfos = new List<FrameInfo>();
}

public class exSpriteAnimation : MonoBehaviour
{
    public exSpriteAnimClip defaultAnimation;
    public bool playAutomatically;
    List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();
    exSpriteAnimClip playing;
    float time;

    public void AddAnimation(exSpriteAnimClip clip) => animations.Add(clip);

    void Awake()
    {
        if (playAutomatically)
            Play(defaultAnimation.name);
    }

    public void Play(string name)
    {
        playing = animations.Find(a => a.name == name);
        time = 0f;
    }

    /// <summary>Shows the frame that the clip's time has reached; at its end does its stopAction.</summary>
    void Update()
    {
        if (playing == null)
            return;
        time += Time.deltaTime * playing.speed;
        float frameEnd = 0f;
        foreach (exSpriteAnimClip.FrameInfo frame in playing.frameInfos)
        {
            frameEnd += frame.length;
            if (time < frameEnd)
            {
                GetComponent<exSprite>().SetSprite(frame.atlas, frame.index);
                break;
            }
        }
        if (time < playing.length)
            return;
        if (playing.stopAction == exSpriteAnimClip.StopAction.Destroy)
            Destroy(gameObject);
        playing = null;
    }
}
