using UnityEngine;
using System.Collections.Generic;

// Builds the board of the current level from the level data and tells the pieces when the
// board has settled. Cell [x,y]: x is the column, y the row in the level's order (row 0 on top).
// Panel digit 0 is an empty cell; every other panel holds a piece. piecpowerary digit 1 marks a
// timer bomb whose pStrength digit is its count; pieceColor gives the colour on help levels.
public class GameManager : MonoBehaviour {

	public static bool gamePaused = false;
	public static bool gameStarted = false;
	public static bool StoryLevel = false;
	public static int testlevel = 0;

	public Board[,] board;
	public int[,] BombTimer;
	public PieceDefinition[] pieceTypes;
	public long score = 0;

	public GameObject transparentBg;
	public GameObject NewUserHelpa;

	const int TIMER_BOMB = 1;
	const int SKIN_COUNT = 7;
	const int NO_COLOR = 9;
	const float CELL_SIZE = 1f;

	bool settledOnce = false;

	void Awake()
	{
		pieceTypes = new PieceDefinition[] {
			MakePieceType<PieceDefinition>("NormalPiece"),
			MakePieceType<TimerBombPiece>("TimerBombPiece")
		};
		pieceTypes[1].isSpecial = true;
		pieceTypes[1].isDestructible = false;
		BuildBoard();
	}

	void Start()
	{
		gamePaused = false;
		score = 0;
		TimerBombPiece.TimerStop = false;
		JMFUtils.wc.SetConditions(MironoLevelParserXML.currentLevel);
		BoardStabilized();
	}

	T MakePieceType<T>(string typeName) where T : PieceDefinition
	{
		GameObject go = new GameObject();
		go.name = typeName;
		go.transform.parent = transform;
		T pd = go.AddComponent<T>();
		pd.skin = new GameObject[SKIN_COUNT];
		for (int i = 0; i < SKIN_COUNT; i++)
		{
			GameObject skin = new GameObject();
			skin.name = typeName + "_skin" + i;
			skin.transform.parent = go.transform;
			skin.AddComponent<SpriteRenderer>();
			skin.SetActive(false);
			pd.skin[i] = skin;
		}
		return pd;
	}

	void BuildBoard()
	{
		List<int>[] columns = MironoLevelParserXML.getMyBoardColumnsData(MironoLevelParserXML.currentLevel);
		LevelVO vo = MironoLevelParserXML.currentLevelVo;
		int width = vo.bwidth;
		int height = vo.bheight;
		board = new Board[width, height];
		BombTimer = new int[width, height];

		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				int i = y * width + x;
				Board cell = new Board();
				cell.arrayRef = new int[] { x, y };
				board[x, y] = cell;
				if (columns[0][i] == 0)
				{
					continue;
				}

				bool isBomb = columns[2][i] == TIMER_BOMB;
				cell.pd = isBomb ? pieceTypes[1] : pieceTypes[0];
				if (isBomb)
				{
					BombTimer[x, y] = columns[1][i];
				}
				int color = columns[3][i] != NO_COLOR ? columns[3][i] : Random.Range(0, vo.activeCandyNums);

				GameObject go = new GameObject();
				go.name = "piece_" + x + "_" + y;
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3((x - (width - 1) / 2f) * CELL_SIZE, ((height - 1) / 2f - y) * CELL_SIZE, 0);
				go.AddComponent<SpriteRenderer>().sprite = cell.pd.skin[color].GetComponent<SpriteRenderer>().sprite;
				go.AddComponent<PieceTracker>();
				GameObject counter = new GameObject();
				counter.name = "counter";
				counter.transform.parent = go.transform;
				counter.transform.localPosition = Vector3.zero;
				counter.AddComponent<TextMesh>().text = string.Empty;

				cell.piece = new GamePiece();
				cell.piece.thisPiece = go;
				cell.pd.onPieceCreated(cell.piece);
			}
		}
	}

	// Called each time the board settles: once when the new board is in place, then after every
	// move, which uses one of the level's moves.
	public void BoardStabilized()
	{
		foreach (Board cell in board)
		{
			if (cell.pd)
			{
				cell.pd.onBoardStabilize(cell);
			}
		}
		if (settledOnce && MironoLevelParserXML.currentLevelVo.timebase <= 0)
		{
			JMFUtils.wc.movesLeft--;
		}
		settledOnce = true;
	}
}
