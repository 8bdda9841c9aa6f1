using UnityEngine;

/// <summary>
/// Empty behaviour with no Start or Update logic.
/// </summary>
public class com_score : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
