/*
 * Tracks a level's end conditions: counted moves, or a one-second clock when timebase is above
 * zero, checked against the level's target score. SetConditions must run first, and until then
 * Update only refreshes the counter text. When moves or time run out, OutOfMovesOrTime either ends
 * the level as a win after one second, or holds the checks with waitingForPlayer and shows a popup
 * whose continue buttons buy extra moves or seconds. EndLevel records the result, unlocks the next
 * level on a win and shows the end popup.
 */
using UnityEngine;
using System.Collections;

// The level's goals: moves or time left, the score to reach, and how the level ends.
public class WinningConditions : MonoBehaviour {

	public static WinningConditions obj;
	/// <summary>
	/// Once set, this stops both the moves check in Update and the clock.
	/// </summary>
	public static bool islevelfinish = false;

	public TextMesh targetHint;
	public TextMesh movesText;
	public int movesLeft;
	public int timeLeft;

	bool conditionsSet = false;
	bool isTimedLevel = false;
	bool clockRunning = false;
	bool waitingForPlayer = false;

	void Awake()
	{
		obj = this;
		islevelfinish = false;
	}

	void Update()
	{
		movesText.text = isTimedLevel ? timeLeft.ToString() : movesLeft.ToString();
		// The Clock coroutine ends timed levels, not Update, and waitingForPlayer keeps the
		// out-of-moves popup from reopening every frame.
		if (!conditionsSet || islevelfinish || waitingForPlayer || isTimedLevel)
			return;
		if (movesLeft <= 0)
		{
			OutOfMovesOrTime();
		}
	}

	public void SetConditions(int level)
	{
		LevelVO vo = MironoLevelParserXML.currentLevelVo;
		isTimedLevel = vo.timebase > 0;
		movesLeft = vo.moves;
		timeLeft = vo.timebase;
		islevelfinish = false;
		waitingForPlayer = false;
		clockRunning = false;
		conditionsSet = true;

		targetHint.text = "Level " + level + "\nScore " + vo.score;
		targetHint.text += isTimedLevel ? "\nTime " + timeLeft : "\nMoves " + movesLeft;
		if (vo.treasuresCount > 0)
		{
			targetHint.text += "\nTreasures " + vo.treasuresCount;
		}
		for (int i = 0; i < vo.collectTargets.Count; i++)
		{
			SetTarget(i);
		}
		targetHint.gameObject.SetActive(true);
	}

	// Collect target i of the level: how many pieces of colour i to collect (none past the level's list, e.g. for a dot).
	public void SetTarget(int i)
	{
		System.Collections.Generic.List<int> targets = MironoLevelParserXML.currentLevelVo.collectTargets;
		int count = i < targets.Count ? targets[i] : 0;
		if (count > 0)
		{
			targetHint.text += "\nCollect " + count + " x " + i;
		}
	}

	public void callHideHintTarget()
	{
		targetHint.gameObject.SetActive(false);
		StartTimer();
	}

	public void StartTimer()
	{
		// clockRunning blocks a second coroutine, so time never drops by two per second.
		if (isTimedLevel && !clockRunning && !islevelfinish)
		{
			clockRunning = true;
			StartCoroutine(Clock());
		}
	}

	IEnumerator Clock()
	{
		while (timeLeft > 0)
		{
			yield return new WaitForSeconds(1f);
			if (islevelfinish)
			{
				clockRunning = false;
				yield break;
			}
			// While the game is paused the loop keeps waiting, so no second is counted.
			if (!GameManager.gamePaused)
			{
				timeLeft--;
			}
		}
		clockRunning = false;
		if (!islevelfinish)
		{
			OutOfMovesOrTime();
		}
	}

	void OutOfMovesOrTime()
	{
		waitingForPlayer = true;
		// Reaching the target score counts as a win even with no moves or time left.
		if (JMFUtils.gm.score >= MironoLevelParserXML.currentLevelVo.score)
		{
			StartCoroutine(gameOver(false));
		}
		else if (isTimedLevel)
		{
			PopUpNavigator.obj.showNoTimePop();
		}
		else
		{
			PopUpNavigator.obj.showNoMovesPop();
		}
	}

	public void GAMECONTINUE()
	{
		if (StoreManager.GETMOVES())
		{
			// Clearing waitingForPlayer lets Update check the moves again.
			movesLeft += 5;
			waitingForPlayer = false;
		}
		else
		{
			PopUpNavigator.obj.ShowPurchasePage();
		}
	}

	public void TIME_GAMECONTINUE()
	{
		if (StoreManager.GETTIME())
		{
			// The clock is restarted because its coroutine stopped when time reached zero.
			timeLeft += 15;
			waitingForPlayer = false;
			StartTimer();
		}
		else
		{
			PopUpNavigator.obj.ShowPurchasePage();
		}
	}

	public void GAMEOVER()
	{
		// Ends the level as failed at once, without the one-second wait of gameOver.
		islevelfinish = true;
		EndLevel(true);
	}

	public IEnumerator gameOver(bool failed)
	{
		islevelfinish = true;
		yield return new WaitForSeconds(1f);
		EndLevel(failed);
	}

	void EndLevel(bool failed)
	{
		onMouseDownFun.LevelCompleted = !failed;
		if (failed)
		{
			InitializeParseUser.storeAnlyticsData("level" + MironoLevelParserXML.currentLevel, true);
			PopUpNavigator.obj.ShowLevelFail();
			return;
		}
		int next = MironoLevelParserXML.currentLevel + 1;
		// Unlocks only the next level, only within totalLevels, and never lowers the saved count;
		// for example, completing level 4 with 4 unlocked saves 5, while replaying level 2 saves
		// nothing.
		if (next <= loadState.totalLevels && PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr, 1) < next)
		{
			PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, next);
			if (InitializeParseUser.mee)
			{
				InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelsUnlockedStr, next);
			}
			GSConfig.CheckAchievments();
		}
		PopUpNavigator.obj.ShowLeveComplete();
	}
}
