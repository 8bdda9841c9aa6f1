/*
 * Reacts to a menu button's release by quitting, or by playing a click sound once and, for
 * WhichButton 2, loading the GameRun scene.
 */
using UnityEngine;

public class Button : LORVEVIK_ButtonBase1
{
    public int WhichButton; //0为开始，1为退出，2为跳转
    private bool ClickFlag;

    // Use this for initialization
    void Start()
    {
        RegisterEvent(3);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void onHover()
    {

    }

    public override void onClickup()
    {
        if (WhichButton == 1)
        {
            ZenrenoUtils.ZenrenoQuit();
            return;
        }
        if (ClickFlag)
            return;

        // The flag is set before the sound and is never cleared here, so any later release on this
        // button returns early.
        ClickFlag = true;
        com_sound.common_PlaySound("U_074", true);
        if (WhichButton == 2)
        {
            Application.LoadLevel("GameRun");
            return;
        }


    }

    void QuitGame()
    {
        Application.Quit();
    }
}
