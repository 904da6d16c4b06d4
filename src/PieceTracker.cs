using UnityEngine;

// Per-piece state kept on the piece object; a Counter below -2 means not set yet.
public class PieceTracker : MonoBehaviour {

	public int Counter = -10;
	public bool isStabilized = false;
}
