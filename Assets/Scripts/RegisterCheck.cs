using UnityEngine;

public class RegisterCheck : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// The registration service is Android-only, since it goes through Java classes.
		if(Application.platform == RuntimePlatform.Android)
		{
			RegisterGame.RestartSerVice();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
