/*
 * Wraps functions linked into an iPhone player build under "__Internal" and exposes each one as a
 * public static method. Every public method checks Application.platform first and calls its native
 * counterpart only on RuntimePlatform.IPhonePlayer. On any other platform it returns 0, 0.0f or
 * false without touching native code, so editor and desktop builds never need to resolve the
 * imported symbols. No state is kept on the managed side. LORVEVIK_Input calls DidHeadSetDetected
 * to choose its input source.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ComWireSDK
{
	/// <summary>
	/// "__Internal" binds these externs to symbols linked statically into the iOS player binary
	/// instead of to a separately loaded library.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern int _StartComWire();

	[DllImport ("__Internal")]
	private static extern int _StopComWire();

	[DllImport ("__Internal")]
	private static extern bool _DidHeadSetDetected();

	[DllImport ("__Internal")]
	private static extern int _SetComWireTxMode(int mode);

	[DllImport ("__Internal")]
	private static extern int _SetComWireRxMode(int mode);

	[DllImport ("__Internal")]
	private static extern int _SendCommand(int command);

	[DllImport ("__Internal")]
	private static extern int _GetCommand(int index);

	[DllImport ("__Internal")]
	private static extern int _GetCommandCount();

	[DllImport ("__Internal")]
	private static extern int _GetCommandLost();

	[DllImport ("__Internal")]
	private static extern int _GetPeakDistortion();

	[DllImport ("__Internal")]
	private static extern float _GetAvgDistortion();

	[DllImport ("__Internal")]
	private static extern int _GetEnergy();

	/// <summary>
	/// Returns the native result on iPhone and 0 elsewhere, so a caller cannot tell a native 0 from
	/// the off-platform default.
	/// </summary>
	public static int StartComWire()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _StartComWire();
		}
		return 0;
	}

	public static int StopComWire()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _StopComWire();
		}
		return 0;
	}

	/// <summary>
	/// Off iPhone this reports false, which makes LORVEVIK_Input's properties fall back to Unity's
	/// Input.
	/// </summary>
	public static bool DidHeadSetDetected()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _DidHeadSetDetected();
		}
		return false;
	}

	public static int SetComWireTxMode(int mode)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _SetComWireTxMode(mode);
		}
		return 0;
	}

	public static int SetComWireRxMode(int mode)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _SetComWireRxMode(mode);
		}
		return 0;
	}

	public static int SendCommand(int command)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _SendCommand(command);
		}
		return 0;
	}

	/// <summary>
	/// The index goes to native code unchanged; nothing here checks it against GetCommandCount.
	/// </summary>
	public static int GetCommand(int index)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetCommand(index);
		}
		return 0;
	}

	public static int GetCommandCount()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetCommandCount();
		}
		return 0;
	}

	public static int GetCommandLost()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetCommandLost();
		}
		return 0;
	}

	public static int GetPeakDistortion()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetPeakDistortion();
		}
		return 0;
	}

	/// <summary>
	/// This is the only float-returning wrapper, and its off-platform default is 0.0f.
	/// </summary>
	public static float GetAvgDistortion()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetAvgDistortion();
		}
		return 0.0f;
	}

	public static int GetEnergy()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _GetEnergy();
		}
		return 0;
	}
}
