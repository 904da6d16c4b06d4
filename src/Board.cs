using UnityEngine;

// One cell of the board; arrayRef is its [x,y] in GameManager.board.
public class Board {

	public int[] arrayRef;
	public PieceDefinition pd;
	public GamePiece piece;
}
