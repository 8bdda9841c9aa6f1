/*
 * Quits the running application by calling Unity's Application.Quit, nothing more.
 */
using UnityEngine;

public class ZenrenoUtils
{
    public static void ZenrenoQuit()
    {
        Application.Quit();
    }
}
