using UnityEngine;
using System;

// The player's lives: kept in PlayerPrefs "GameLifes" (5 on the first run) and mirrored in
// StoreManager.NoOfLives. Below 5, one life comes back every 30 minutes of real time; the lives
// page shows the wait (GetMoreLifeAnim.displayTime) and a local notification tells when they are full.
public class CountTimer : MonoBehaviour {

	public static CountTimer Instance;

	const string LIVES_KEY = "GameLifes";
	const string NEXT_LIFE_KEY = "NextLifeTime";
	const int MAX_LIVES = 5;
	const int REFILL_SECONDS = 1800;

	DateTime nextLife;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		if (!PlayerPrefs.HasKey(LIVES_KEY))
		{
			PlayerPrefs.SetInt(LIVES_KEY, MAX_LIVES);
		}
		StoreManager.NoOfLives = PlayerPrefs.GetInt(LIVES_KEY);
		nextLife = new DateTime(long.Parse(PlayerPrefs.GetString(NEXT_LIFE_KEY, "0")), DateTimeKind.Utc);
		if (StoreManager.NoOfLives < MAX_LIVES && !PlayerPrefs.HasKey(NEXT_LIFE_KEY))
		{
			SetNextLife(DateTime.UtcNow.AddSeconds(REFILL_SECONDS));
		}
	}

	void OnEnable()
	{
		GameConfigs2015.ClaimedSuccessEvent += new GameConfigs2015.ClaimedSuccess(ClaimedLives);
	}

	void OnDisable()
	{
		GameConfigs2015.ClaimedSuccessEvent -= new GameConfigs2015.ClaimedSuccess(ClaimedLives);
	}

	// A claimed free-lives offer gives the 2 lives its message promises.
	void ClaimedLives()
	{
		AddLives(2);
	}

	// No life is taken while a "fulllives" push is in force: GotUnlimitedLives this run, and the
	// "GivenLives" time it saved until GameConfigs2015.Start drops it a day later.
	public void DecreaseLive()
	{
		if ((GameConfigs2015.mee && GameConfigs2015.mee.GotUnlimitedLives) || PlayerPrefs.HasKey("GivenLives"))
		{
			return;
		}
		int lives = PlayerPrefs.GetInt(LIVES_KEY);
		if (lives <= 0)
		{
			return;
		}
		if (lives >= MAX_LIVES)
		{
			SetNextLife(DateTime.UtcNow.AddSeconds(REFILL_SECONDS));
		}
		SetLives(lives - 1);
		if (GameConfigs2015.mee && lives - 1 < MAX_LIVES)
		{
			GameConfigs2015.mee.ShowLocalNotification(SecondsToFull());
		}
	}

	public void AddLives(int count)
	{
		SetLives(PlayerPrefs.GetInt(LIVES_KEY) + count);
	}

	void SetLives(int lives)
	{
		PlayerPrefs.SetInt(LIVES_KEY, lives);
		StoreManager.NoOfLives = lives;
	}

	void SetNextLife(DateTime time)
	{
		nextLife = time;
		PlayerPrefs.SetString(NEXT_LIFE_KEY, time.Ticks.ToString());
	}

	int SecondsToFull()
	{
		int waitForNext = (int)Math.Ceiling((nextLife - DateTime.UtcNow).TotalSeconds);
		return waitForNext + (MAX_LIVES - StoreManager.NoOfLives - 1) * REFILL_SECONDS;
	}

	void Update()
	{
		string wait = "Full";
		if (StoreManager.NoOfLives < MAX_LIVES)
		{
			if (DateTime.UtcNow >= nextLife)
			{
				// Lives missed while the game was closed come back together.
				int due = 1 + (int)((DateTime.UtcNow - nextLife).TotalSeconds / REFILL_SECONDS);
				SetLives(Math.Min(MAX_LIVES, StoreManager.NoOfLives + due));
				SetNextLife(nextLife.AddSeconds(due * REFILL_SECONDS));
			}
			TimeSpan left = nextLife - DateTime.UtcNow;
			wait = StoreManager.NoOfLives < MAX_LIVES ? string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds) : "Full";
		}
		if (GetMoreLifeAnim.obj && GetMoreLifeAnim.obj.displayTime.text != wait)
		{
			GetMoreLifeAnim.obj.displayTime.text = wait;
		}
	}
}
