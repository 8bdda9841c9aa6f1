/*
 * Fades the alpha of the exSprite on the same object from a start value to an end value over a set
 * time, then removes itself. InitFadetoColor adds the component and fills its fields. Start, which
 * Unity runs later, fixes the start alpha and the total change. Each Update then advances the
 * elapsed time and applies the eased alpha.
 */
using UnityEngine;

public class com_fadeto : MonoBehaviour {
	public float srcBlack;
	public float endBlack=1f;
	public float fftime = 0.3f;

	private float deltaBlack=0.5f;
	private float BlackBeginFrame;
	private float BlackEndFrame;
	private bool BlackIsFade;
	private com_fadeto myself;
	public exSprite BlackExsprite;

	// Use this for initialization
	void Awake () {
		
	}
	void Start () {
		myself = this;
		BlackExsprite = gameObject.GetComponent<exSprite>();
		// A negative start keeps the sprite's current alpha, so com_public passes -1 to fade the
		// pause button from wherever it stands down to 0.
		if (srcBlack<0) {
			srcBlack = BlackExsprite.color.a;
		}else {
			Color c = BlackExsprite.color;
			c.a=srcBlack;
			BlackExsprite.color=c;
		}

		deltaBlack = endBlack-srcBlack;
		InitBlack(fftime);
	}
	
	// Update is called once per frame
	void Update () {
		updateBlackColor();
	}
	private void InitBlack(float time=0.3f){
		BlackBeginFrame = 0;
		BlackEndFrame = time;
		BlackIsFade = true; 
	}
	private void updateBlackColor(){
		if (!BlackIsFade)
			return;
		BlackBeginFrame += Time.deltaTime;
		// Clamping makes the last frame use a progress of exactly 1, and Destroy is deferred, so
		// that frame's alpha is still written below. The duration must be positive, since it is
		// the divisor.
		if (BlackBeginFrame >= BlackEndFrame) {
			BlackBeginFrame = BlackEndFrame;
			BlackIsFade = false;
			Destroy (myself);
		}
		float a = LORVEVIK_EaseType.CubicEaseOut (BlackBeginFrame / BlackEndFrame)*deltaBlack;
		Color c = BlackExsprite.color;
		c.a = srcBlack+a;
		BlackExsprite.color = c;
	}

	public static void InitFadetoColor(GameObject g,float time=1f,float endAlpha =1f,float srcAlpha =0f){
		com_fadeto f = g.AddComponent<com_fadeto> ();
		f.srcBlack = srcAlpha;
		f.endBlack = endAlpha;
		f.fftime = time;
	}

}
