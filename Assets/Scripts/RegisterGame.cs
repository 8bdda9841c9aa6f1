/*
 * Gets the current Unity activity through JNI and passes it to ConnectionFromService on a newly
 * created Java object, then always returns true. Each using block releases its Java reference, and
 * RegisterCheck calls this only on Android.
 */
using UnityEngine;

public class RegisterGame
{
	public static bool RestartSerVice ()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using (AndroidJavaObject jnc=new AndroidJavaObject("com.talrito.registerlib.Pelrolia_ServiceConnect"))
				{
					jnc.Call("ConnectionFromService",jo);
				}
			}
		}

		return true;
	}
}
