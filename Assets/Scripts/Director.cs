using UnityEngine;

public class Director : MonoBehaviour {

    public static Director DirSingle = null;
	// Use this for initialization
    void Awake()
    {
        if(Application.platform==RuntimePlatform.WindowsEditor)
        {
        }
    }
    void Start()
    {
            // Whichever Director runs Start last becomes DirSingle.
            DirSingle = this;

		LORVEVIK_TouchUpdate.InitStance();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
