using UnityEngine;
using System.Collections.Generic;

// A kind of piece (normal, timer bomb...): its skins and the hooks the board calls.
// The base class is the normal piece, which has no power.
[AddComponentMenu("JMF/Pieces/PieceDefinition")]
public class PieceDefinition : MonoBehaviour {

	public GameObject[] skin;
	public bool isSpecial = false;
	public bool isDestructible = true;

	protected GameManager gm { get { return JMFUtils.gm; } }

	public virtual void onPieceCreated(GamePiece gp)
	{
	}

	public virtual bool performPower(int[] arrayRef)
	{
		return false;
	}

	public virtual bool powerMatched(int posX1, int posY1, int posX2, int posY2, bool execute, PieceDefinition thisPd, PieceDefinition otherPd)
	{
		return false;
	}

	public virtual bool matchConditions(int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR)
	{
		return false;
	}

	public virtual void onPlayerClick(Board board)
	{
	}

	public virtual void onBoardStabilize(Board board)
	{
	}
}
