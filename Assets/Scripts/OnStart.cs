/*
 * Shows the first child only on the first scene start, keeps it opaque for 0.5 s, fades its
 * exSprite alpha to zero over the next 0.5 s, then hides it. Because isStartUp is static, later
 * loads keep the child hidden.
 */
using UnityEngine;

public class OnStart : MonoBehaviour {

	static bool isStartUp = true;
	float timeTick = 0f;

	void Start ()
	{
		if(isStartUp)
		{
			transform.GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	void Update ()
	{
		if(isStartUp)
		{	
			timeTick += Time.deltaTime;
			if(timeTick >= 0.5f && timeTick < 1.0f)
			{
				// For example, a timeTick of 0.75 gives alpha 1 - 0.25 × 2 = 0.5.
				transform.GetChild(0).GetComponent<exSprite>().color = new Color(1f, 1f, 1f, 1f-(timeTick-0.5f)*2);
			}
			else if(timeTick >= 1.0f)
			{
				isStartUp = false;
				transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
}
