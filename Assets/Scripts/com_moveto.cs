/*
 * Tweens either the world position or the local scale of its object toward a target vector over a
 * set time, then removes itself. InitMoveTo and InitScaleTo add the component and choose the mode.
 * Start records the starting vector and the difference to the target. Each Update adds that
 * difference, scaled by an eased progress value.
 */
using UnityEngine;

public class com_moveto : MonoBehaviour {
	public Vector3 desPostion;
	public float fftime;
	/// <summary>
	/// True tweens transform.position and false tweens transform.localScale. srcPostion and
	/// deltaVection hold whichever of the two was chosen.
	/// </summary>
	private bool ismoveto=true;
	private Vector3 srcPostion;
	private Vector3 deltaVection;
	private float frameCount;
	private float frameSum;
	private com_moveto single;
	private bool  moveFlag;
	// Use this for initialization
	void Start () {
		single = this;

		if (ismoveto) {
			srcPostion = transform.position;
		} else {
			srcPostion = transform.localScale;
		}
		deltaVection = desPostion-srcPostion;
		initMoveToFunc(fftime);
	}
	
	// Update is called once per frame
	void Update () {
		updateMoveToFunc ();
	}
	private void initMoveToFunc(float time){
		frameCount = 0;
		frameSum = time;
		moveFlag = true;	
	}
	private void updateMoveToFunc(){
		if (!moveFlag)
			return;
		frameCount += Time.deltaTime;
		// The last frame is clamped to progress 1, and the component is only destroyed after this
		// frame's write, because Destroy is deferred.
		if (frameCount >= frameSum) {
			frameCount = frameSum;
			moveFlag = false;
			Destroy(single);
		}
		float f = LORVEVIK_EaseType.CubicEaseOut (frameCount / frameSum);
		if (ismoveto) {
			transform.position = srcPostion + deltaVection * f;
		} else {
			transform.localScale = srcPostion + deltaVection * f;
		}

	}

	public static void InitMoveTo(GameObject g,Vector3 endPostion,float time){
		com_moveto c = g.AddComponent<com_moveto> ();
		c.desPostion = endPostion;
		c.fftime = time;
		c.ismoveto = true;
	}
	public static void InitScaleTo(GameObject g,Vector3 endPostion,float time){
		com_moveto c = g.AddComponent<com_moveto> ();
		c.desPostion = endPostion;
		c.fftime = time;
		c.ismoveto = false;
	}
}
