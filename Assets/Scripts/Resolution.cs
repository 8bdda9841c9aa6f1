/*
 * Turns off multi-touch on every platform, then on Android only sets the camera's orthographic
 * size from the height and forces fullscreen.
 */
using UnityEngine;

[System.Serializable]
public partial class Resolution : MonoBehaviour
{
    public int screenWidth;
    public int screenHeight;

    public Resolution() {
        screenWidth = 800;
        screenHeight = 600;
    }

    public void Start()
    {
        Input.multiTouchEnabled = false;

        if (Application.platform == RuntimePlatform.Android) {
            // Integer division: 600 gives 300, and an odd height like 601 also gives 300.
            GetComponent<Camera>().orthographicSize = screenHeight/2;
            Screen.SetResolution (screenWidth,screenHeight,true);
        }

    }
}
