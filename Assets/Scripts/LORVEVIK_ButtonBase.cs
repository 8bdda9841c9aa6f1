using UnityEngine;

/// <summary>
/// A touch button: LORVEVIK_TouchUpdate calls onHover while the touch holds it, onLeave when the
/// touch leaves it and onClickup when the touch is released over it.
/// </summary>
public abstract class LORVEVIK_ButtonBase : MonoBehaviour
{
    /// <summary>
    /// 1 answers while the game runs, 2 while it is paused, 3 both.
    /// </summary>
    public int touchLayer;
    exSprite buttonSprite;
    int normalIndex;
    int clickIndex;

    public abstract void onHover();
    public abstract void onLeave();
    public abstract void onClickup();

    /// <summary>
    /// Call after the sprite is set: its index is kept as the normal image.
    /// </summary>
    public void RegisterEvent(string clickImage, int layer)
    {
        touchLayer = layer;
        exSprite sprite = GetComponent<exSprite>();
        if (sprite && clickImage != null)
        {
            buttonSprite = sprite;
            normalIndex = sprite.index;
            clickIndex = sprite.atlas.GetIndexByName(clickImage);
        }
    }

    public void ShowClickImage(bool click)
    {
        if (buttonSprite)
            buttonSprite.SetSprite(buttonSprite.atlas, click ? clickIndex : normalIndex);
    }
}
