/*
 * Wraps Unity's Input behind static accessors that refuse to answer until InitLORVEVIK_Input has
 * created a host object carrying this component. InitLORVEVIK_Input sets the isInit flag and
 * OnDestroy clears it, so a destroyed host can be rebuilt. The lower-case properties read private
 * cached fields when an iPhone reports a headset through ComWireSDK, and read Unity's Input
 * otherwise. The method-style accessors always read Unity's Input once the init check passes.
 * KeyUpdate relies on AnyKeyDown, GetKey and GetKeyUp.
 */
using UnityEngine;

public class LORVEVIK_Input : MonoBehaviour
{
    public static void InitLORVEVIK_Input()
    {
        // While the flag is set, repeated calls create no second host.
        if (!isInit)
        {
            GameObject go = new GameObject("LORVEVIK_Input");
            go.AddComponent<LORVEVIK_Input>();
            isInit = true;
        }
    }

    void OnDestroy()
    {
        // Clearing the flag lets the next InitLORVEVIK_Input call build a new host object after this
        // one is destroyed.
        isInit = false;
    }

    /// <summary>
    /// These properties skip the isInit check that the methods below perform.
    /// </summary>
    public static bool anyKey
    {
        get
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer
                && ComWireSDK.DidHeadSetDetected())
            {
                return _anyKey;
            }
            else
            {
                return Input.anyKey;
            }
        }
    }

    public static bool anyKeyDown
    {
        get
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer
                && ComWireSDK.DidHeadSetDetected())
            {
                return _anyKeyDown;
            }
            else
            {
                return Input.anyKeyDown;
            }
        }
    }

    public static string inputString
    {
        get
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer
                && ComWireSDK.DidHeadSetDetected())
            {
                return _inputString;
            }
            else
            {
                return Input.inputString;
            }
        }
    }

    public static bool GetKey(KeyCode key)
    {
        // Each method below logs an error and returns false when InitLORVEVIK_Input has not run yet.
        if (!isInit)
        {
            Debug.LogError("must call the function: LORVEVIK_Input.InitLORVEVIK_Input()");
            return false;
        }

        return Input.GetKey(key);
    }

    public static bool GetKeyDown(KeyCode key)
    {
        if (!isInit)
        {
            Debug.LogError("must call the function: LORVEVIK_Input.InitLORVEVIK_Input()");
            return false;
        }

        return Input.GetKeyDown(key);
    }

    public static bool GetKeyUp(KeyCode key)
    {
        if (!isInit)
        {
            Debug.LogError("must call the function: LORVEVIK_Input.InitLORVEVIK_Input()");
            return false;
        }

        return Input.GetKeyUp(key);
    }

    public static bool AnyKey()
    {
        if (!isInit)
        {
            Debug.LogError("must call the function: LORVEVIK_Input.InitLORVEVIK_Input()");
            return false;
        }

        return Input.anyKey;
    }

    public static bool AnyKeyDown()
    {
        if (!isInit)
        {
            Debug.LogError("must call the function: LORVEVIK_Input.InitLORVEVIK_Input()");
            return false;
        }

        return Input.anyKeyDown;
    }

    /// <summary>
    /// Unlike the bool methods, this returns null rather than false when the input has not been
    /// initialised.
    /// </summary>
    public static string InputString()
    {
        if (!isInit)
        {
            Debug.LogError("must call the function: LORVEVIK_Input.InitLORVEVIK_Input()");
            return null;
        }

        return Input.inputString;
    }

    /// <summary>
    /// Starts as an empty string, while the bool fields start false.
    /// </summary>
    private static string _inputString = string.Empty;
    private static bool _anyKey;
    private static bool _anyKeyDown;
    private static bool isInit;
}
