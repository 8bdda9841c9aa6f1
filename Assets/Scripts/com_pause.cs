/*
 * Drives the common pause button built by com_public. A click, Escape on Android or Backspace in
 * the Windows editor all lead to handleBack. handleBack resumes time, marks the game running,
 * fires the registered title callback and loads the title level.
 */
using UnityEngine;

public class com_pause : LORVEVIK_Button {
	public string clickimage;
	// Use this for initialization
	void Start () {
		RegisterEvent(clickimage,1);
	}

	public override void onClickup ()
	{
		com_sound.common_PlaySound("U_073",true);
		handleBack ();
	}
	void OnEnable(){
	}
	void OnDisable(){
		
	}
	void Update () {
		bool breturn=false;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				breturn=true;
			}
		}
		else if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(Input.GetKeyDown(KeyCode.Backspace))
			{
				breturn=true;
			}
		}
		if(breturn)
		{
			Debug.Log("OnPause KeyBack");
			handleBack();
		}
	}
	private void handleBack(){
		// Resuming before the level load keeps the next scene from starting with Time.timeScale
		// still at 0.
		com_public.setGameResume ();
		LORVEVIK_TouchUpdate.setGameState (LORVEVIK_GameState.GameRunning);

		com_public.getSingleton().setReturnTitle ();
		Application.LoadLevel (com_public.getSingleton().titleLevel);
	}
	public void OnEventEnable ()
	{
		if (gameObject.activeSelf != true)
			gameObject.SetActive (true);
		float w, h;
		com_public.getSingleton ().getScreen (out w,out h);
		// The layout assumes a width of 1024. At 1024x768, f is 1 and the button sits at (-457,
		// 329), which is 55 units in from the left and top edges measured from the centre.
		float f = w/1024f;
		transform.localScale = new Vector3 (f,f,1f);
		transform.position = new Vector3(-(w/2f-55f*f),h/2f-55f*f,-5f);

		LORVEVIK_TouchUpdate.setGameState (LORVEVIK_GameState.GameRunning);
	}
	public void OnEventDisable(){
		if (gameObject.activeSelf != false) {
			gameObject.SetActive (false);
		}
	}
}
