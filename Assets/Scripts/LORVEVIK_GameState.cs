/// <summary>
/// What touches answer: a button's layer holds bit 1 to answer while running, bit 2 while paused.
/// </summary>
public enum LORVEVIK_GameState
{
    GameNothing = 0,
    GameRunning = 1,
    GamePauseing = 2,
}
