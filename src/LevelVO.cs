/*
 * Plain data holder for one level's settings, targets and counters, with no behaviour. Defaults
 * give three active candies, 111 moves, a 2-by-2 board and two available levels; every other
 * number starts at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelVO {

	public string levelName;
	public int activeCandyNums = 3;
	public int moves = 111;
	public string myBoardID;
	public int takeOutsCounts;
	public int timebase;
	/// <summary>
	/// Not initialised here, so it stays null until a caller assigns a list.
	/// </summary>
	public List<int> collectTargets;
	public int score;
	public int bwidth =2;
	public int bheight =2;
	public int totalAvailbleLevels = 2;
	public int treasuresCount;
	public int treasuresonStage;
	public int showhelp;
	public bool isGlassToBreak;
	public int starsGained;
	public int starsScoreNumber;
	public int rockCount;
	public int lockCount;
	public int FrozenCount;
	public int BearCount;
	public int prevScore;
	public int ShaddedpanelCount;
	public int CharCount;
	public int mergeCount;
}
