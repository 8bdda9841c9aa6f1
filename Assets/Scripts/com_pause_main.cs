/*
 * Shows the pause panel built by com_public. OnEventEnable scales the panel to the screen and
 * places it near the top-right. It then lays a half-transparent black backdrop behind the panel,
 * switches the touch state to pausing and sets Time.timeScale to 0 through com_public.
 */
using UnityEngine;

public class com_pause_main : MonoBehaviour {
	private Vector3 srcPostion ;
	private Vector3 ttoPostion ;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
	void AnimationCompele(){
	}

	public void OnEventEnable ()
	{
		if (gameObject.activeSelf != true)
			gameObject.SetActive (true);
		float w, h;
		com_public.getSingleton ().getScreen (out w,out h);
		float f = w/1024f;
		transform.position = new Vector3(w/2f-70f*f,h/2f-64f*f,-5.5f);
		transform.localScale = new Vector3 (f,f,1f);
		InitBackPrefab (w, h);
		LORVEVIK_TouchUpdate.setGameState (LORVEVIK_GameState.GamePauseing);
		com_public.setGamePause ();

	}
	public void OnEventDisable(){
		if (gameObject.activeSelf != false) {
			gameObject.SetActive (false);
		}
	}
	private void InitBackPrefab(float w=1024f,float h=768f){
		// The backdrop scale is the screen size divided by 80 and by 60, plus 1. At 1024x768 that
		// gives 13.8 by 13.8, and the backdrop sits 0.02 deeper in z than the panel.
		w /= 80f;
		h /= 60f;
		GameObject instan = com_public.getBlackPrefab ();
		exSprite exsprite = instan.GetComponent<exSprite> ();
		exsprite.transform.localScale = new Vector3 (w + 1f, h + 1f, 1f);
		exsprite.transform.position = new Vector3 (0, 0, transform.position.z+0.02f);
		Color c = exsprite.color;
		c.a = 0.5f;
		exsprite.color=c;
	}
}
