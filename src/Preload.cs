using UnityEngine;

/// <summary>
/// Bootstrap scene that goes straight to Main, letting objects created here with DontDestroyOnLoad
/// persist.
/// </summary>
public class Preload : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        Application.LoadLevel("Main");
	}
}
