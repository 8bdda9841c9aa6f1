using UnityEngine;

/// <summary>
/// Sends the touch to the LORVEVIK_ButtonBase under it, where the button's layer holds the bit of
/// the game state.
/// </summary>
public class LORVEVIK_TouchUpdate : MonoBehaviour
{
    /// <summary>
    /// Static, so the state is kept across levels.
    /// </summary>
    static LORVEVIK_GameState gameState = LORVEVIK_GameState.GameRunning;
    static bool isInit;
    LORVEVIK_ButtonBase holdButton;

    /// <summary>
    /// Creates the single host object at most once, as LORVEVIK_Input.InitLORVEVIK_Input does.
    /// </summary>
    public static void InitStance()
    {
        if (!isInit)
        {
            GameObject go = new GameObject("LORVEVIK_TouchUpdate");
            go.AddComponent<LORVEVIK_TouchUpdate>();
            isInit = true;
        }
    }

    void OnDestroy()
    {
        isInit = false;
    }

    public static void setGameState(LORVEVIK_GameState state)
    {
        gameState = state;
    }

    void Update()
    {
        LORVEVIK_ButtonBase button = null;
        if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
            button = GetTouchButton();

        // The touch left the held button, or it stopped answering.
        if (holdButton != null && holdButton != button)
        {
            holdButton.onLeave();
            holdButton.ShowClickImage(false);
            holdButton = null;
        }
        if (button == null)
            return;

        if (Input.GetMouseButtonUp(0))
        {
            holdButton = null;
            button.onClickup();
            button.ShowClickImage(false);
        }
        else
        {
            holdButton = button;
            button.onHover();
            button.ShowClickImage(true);
        }
    }

    LORVEVIK_ButtonBase GetTouchButton()
    {
        RaycastHit hit;
        if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            return null;
        LORVEVIK_ButtonBase button = hit.collider.GetComponent<LORVEVIK_ButtonBase>();
        if (button != null && (button.touchLayer & (int)gameState) != 0)
            return button;
        return null;
    }
}
