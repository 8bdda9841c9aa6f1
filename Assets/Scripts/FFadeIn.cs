/*
 * Fades every exSprite under the LevelObject roots from transparent to opaque, adding the frame
 * time to alpha each frame, so a full fade takes about one second; once no sprite changed in a
 * frame it calls SetPauseUsed and destroys its own GameObject, which happens on the first Update
 * if the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class FFadeIn : MonoBehaviour
{
	public GameObject[] LevelObject;
    List<exSprite> LevelExsprite = new List<exSprite>();

    // Use this for initialization
    void Start()
	{
		EnableToList(LevelExsprite, LevelObject);
		FadeToColor(LevelExsprite, 0);
	}

	// Update is called once per frame
	void Update()
	{
		FadeInHandle(LevelExsprite);
	}

	void EnableToList(List<exSprite> fadeinList, GameObject[] startObject)
	{
		fadeinList.Clear();
		int _length = startObject.Length;
		for (int i = 0; i < _length; i++)
		{
			exSprite[] tempfadein = startObject[i].GetComponentsInChildren<exSprite>();
			foreach (exSprite child in tempfadein)
			{
				fadeinList.Add(child);
			}
		}
	}
	void FadeToColor(List<exSprite> list, float tempColor)
	{
		foreach (exSprite fadeChild in list)
		{
			Color cc = fadeChild.color;
			cc.a = tempColor;
			fadeChild.color = cc;
		}
	}

	void FadeInHandle(List<exSprite> fadeinList)
	{
		bool flag = false;
		foreach (exSprite fadeChild in fadeinList)
		{
			Color cc = fadeChild.color;
			if (cc.a >= 1)
			{
				continue;
			}
			cc.a += Time.deltaTime;
			if (cc.a >= 1)
			{
				cc.a = 1;
			}
			fadeChild.color = cc;
			flag = true;
		}

		// This runs on every fade frame so pausing stays blocked until the frame where every
		// sprite is already opaque.
		KeyUpdate.SetPauseInvalid();
		if (false == flag)
		{
			KeyUpdate.SetPauseUsed();
			UnityEngine.Object.Destroy(this.gameObject);
		}

	}
}
