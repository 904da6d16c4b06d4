using UnityEngine;

// The piece standing on a board cell.
public class GamePiece {

	public GameObject thisPiece;
}
