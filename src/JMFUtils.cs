using UnityEngine;

// Shortcuts to the live board manager and winning conditions of the game scene.
public class JMFUtils {

	static GameManager _gm;
	static WinningConditions _wc;

	public static GameManager gm {
		get {
			if (!_gm) _gm = Object.FindObjectOfType<GameManager>();
			return _gm;
		}
	}

	public static WinningConditions wc {
		get {
			if (!_wc) _wc = Object.FindObjectOfType<WinningConditions>();
			return _wc;
		}
	}
}
