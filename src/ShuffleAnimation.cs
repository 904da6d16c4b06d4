using UnityEngine;

// The "shuffle" banner shown when the board reshuffles; Reset puts it away.
public class ShuffleAnimation : MonoBehaviour {

	public static ShuffleAnimation Instance;
	public GameObject shuffleBanner;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		Reset();
	}

	public void Reset()
	{
		iTween.Stop(shuffleBanner);
		shuffleBanner.SetActive(false);
	}
}
