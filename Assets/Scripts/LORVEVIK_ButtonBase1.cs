/// <summary>
/// A touch button with no click image, and nothing to do when the touch leaves it.
/// </summary>
public abstract class LORVEVIK_ButtonBase1 : LORVEVIK_ButtonBase
{
    public void RegisterEvent(int layer)
    {
        RegisterEvent(null, layer);
    }

    public override void onLeave()
    {
    }
}
