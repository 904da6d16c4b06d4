/*
 * Counts down a bomb piece that never matches or uses a power. Each time the board settles, its
 * PieceTracker counter is seeded from the board's BombTimer grid, reduced by one, clamped and
 * shown in the child TextMesh. When the counter reaches zero, checkTocallFail starts game over one
 * time only, guarded by the static TimerStop flag.
 */
using UnityEngine;
using System.Collections.Generic;


//Timer
[AddComponentMenu("JMF/Pieces/TimerBombPiece")]
public class TimerBombPiece : PieceDefinition
{
    /// <summary>
    /// Shared by every timer bomb, so after the first expiry no other bomb starts game over again.
    /// </summary>
    public static bool TimerStop = false;

    bool isCreated = false;
    TextMesh CounterText;

    GamePiece currentPiece;
    WinningConditions wc { get { return JMFUtils.wc; } }

    int[] bb;
    int[] cc = new int[2];

    public override void onPieceCreated(GamePiece gp)
    {
        Debug.Log("Created bomb tile..");
        currentPiece = gp;
        isCreated = true;
        
    }

    public override bool performPower(int[] arrayRef)
    {
        return false;
    }
    public override bool powerMatched(int posX1, int posY1, int posX2, int posY2, bool execute, PieceDefinition thisPd, PieceDefinition otherPd)
    {
        return false;

    }

    public override bool matchConditions(int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR)
    {
        return false;

    }

    public override void onPlayerClick(Board board)
    {
        // Clicking turns the bomb into an ordinary piece that can be destroyed.
        board.pd.isSpecial = false;
        board.pd.isDestructible = true;
    }

   
    private void  checkTocallFail()
    {
      
        Debug.Log(TimerStop + "____ ");
        if (!TimerStop)
        {
            onMouseDownFun.EndCLick = true;
            StartCoroutine(WinningConditions.obj.gameOver(true));
        }
        TimerStop = true;

    }
    public override void onBoardStabilize(Board board)
    {
        // The countdown lives on the piece's tracker, so it persists between calls.
        PieceTracker pTracker = gm.board[board.arrayRef[0], board.arrayRef[1]].piece.thisPiece.GetComponent<PieceTracker>();
        if (pTracker.Counter < -2)
        {
            pTracker.Counter = gm.BombTimer[board.arrayRef[0], board.arrayRef[1]];
        }
        // isStabilized is only set at the end of this method, so the first pass shows the seeded
        // value without counting down.
        if (pTracker.isStabilized)
        {
            pTracker.Counter--;
        }
        if (pTracker.Counter <= 0)
        {
            // Invoke looks the method up by its name string, so renaming checkTocallFail breaks
            // it.
            Invoke("checkTocallFail", 1);
        }

        // A seeded value of 12, for example, is shown and stored as 10.
        pTracker.Counter = Mathf.Clamp(pTracker.Counter, 0, 10);
        CounterText = gm.board[board.arrayRef[0], board.arrayRef[1]].piece.thisPiece.GetComponentInChildren<TextMesh>();
        Debug.Log(board.arrayRef[0] + "::" + board.arrayRef[1] + " On Board Stabilize Timer bomb");

        CounterText.text = (pTracker.Counter).ToString();
        pTracker.isStabilized = true;
    }

   
}
