using UnityEngine;

/// <summary>
/// Only the child named after the language code stays active: "es" for Spanish, "en" otherwise.
/// </summary>
public class AppLanguage : MonoBehaviour {
	// Use this for initialization
	void Start () {
		string appLanguage = "en";
		if (Application.systemLanguage == SystemLanguage.Spanish)
			appLanguage = "es";

		foreach (Transform child in transform)
		{
			if (child == transform)
				continue;
			
			if (child.name.Equals(appLanguage))
			{
				child.gameObject.SetActive(true);
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
