using UnityEngine;

/// <summary>
/// Buttons of the pause menu: back to the title, restart the level, or go on.
/// </summary>
public class com_pause_btn : LORVEVIK_Button {
	public enum PauseBtnType {
		ReturnType,
		ReStartType,
		GoOnType,
	}
	public string clickIamge;
	public PauseBtnType type;
	// Use this for initialization
	void Start () {
		RegisterEvent(clickIamge,2);
	}

	public override void onClickup ()
	{
		com_sound.common_PlaySound("U_073",true);
		if (type == PauseBtnType.ReturnType) {
			ReturnTitle ();
		} else if (type == PauseBtnType.ReStartType) {
			RestartLevel ();
		} else {
			com_public.setGameResume ();
			LORVEVIK_TouchUpdate.setGameState (LORVEVIK_GameState.GameRunning);
			com_public.DisablePauseView ();
			// com_public builds the dim layer anew on the next pause.
			Destroy (com_public.getBlackPrefab ());
		}
	}
	/// <summary>
	/// As com_pause's back: resume before loading, so timeScale is not 0 in the title level.
	/// </summary>
	public static void ReturnTitle(){
		com_public.setGameResume ();
		LORVEVIK_TouchUpdate.setGameState (LORVEVIK_GameState.GameRunning);

		com_public.getSingleton().setReturnTitle ();
		Application.LoadLevel (com_public.getSingleton().titleLevel);
	}
	public static void RestartLevel(){
		com_public.setGameResume ();
		com_public.getSingleton().setRestartGame ();
		Application.LoadLevel (Application.loadedLevel);
	}
}
