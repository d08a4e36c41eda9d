using UnityEngine;

/// <summary>
/// The game's own input, read by every scene script in place of the engine's. It passes the
/// engine's input through while user interaction is on; native code turns it off while an ad
/// covers the screen, and until it is turned on again no press, release, held button or key is
/// seen.
/// </summary>
public class Input : MonoBehaviour {

	static bool userInteraction = true;

	public static Vector3 mousePosition {
		get { return UnityEngine.Input.mousePosition; }
	}

	public static bool multiTouchEnabled {
		get { return UnityEngine.Input.multiTouchEnabled; }
		set { UnityEngine.Input.multiTouchEnabled = value; }
	}

	public static bool GetMouseButtonDown (int button) {
		return userInteraction && UnityEngine.Input.GetMouseButtonDown (button);
	}

	public static bool GetMouseButtonUp (int button) {
		return userInteraction && UnityEngine.Input.GetMouseButtonUp (button);
	}

	public static bool GetMouseButton (int button) {
		return userInteraction && UnityEngine.Input.GetMouseButton (button);
	}

	public static bool GetKeyUp (KeyCode key) {
		return userInteraction && UnityEngine.Input.GetKeyUp (key);
	}

	public static void TurnOffUserInteraction () {
		userInteraction = false;
	}

	public static void TurnOnUserInteraction () {
		userInteraction = true;
	}
}
