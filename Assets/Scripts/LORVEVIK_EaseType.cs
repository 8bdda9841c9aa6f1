public class LORVEVIK_EaseType
{
    /// <summary>
    /// (t - 1)^3 + 1: fast at first, then slowing to the end; 0.5 gives 0.875.
    /// </summary>
    public static float CubicEaseOut(float t)
    {
        t -= 1f;
        return t * t * t + 1f;
    }
}
