using UnityEngine;
using System;

// The score bar: fills with the score against the level's star score and opens a treasure box
// at each star mark (box 0 past 35, box 1 at 60, box 2 when full).
public class bar : MonoBehaviour {

	public static int barDisplay = 0;
	public static event Action<int> ShowBoxAnimEvent;

	public GameObject barFill;
	public TextMesh scoreText;

	static int[] boxMarks = new int[] { 36, 60, 100 };

	void Start()
	{
		barDisplay = 0;
		ShowBar();
	}

	void Update()
	{
		if (!JMFUtils.gm) return;
		int starsScore = MironoLevelParserXML.currentLevelVo.starsScoreNumber;
		long percent = starsScore > 0 ? JMFUtils.gm.score * 100 / starsScore : 0;
		int newDisplay = (int)Math.Min(100, Math.Max(0, percent));
		if (newDisplay == barDisplay) return;

		for (int i = 0; i < boxMarks.Length; i++)
		{
			if (barDisplay < boxMarks[i] && newDisplay >= boxMarks[i] && ShowBoxAnimEvent != null)
			{
				ShowBoxAnimEvent(i);
			}
		}
		barDisplay = newDisplay;
		ShowBar();
	}

	void ShowBar()
	{
		Vector3 s = barFill.transform.localScale;
		barFill.transform.localScale = new Vector3(barDisplay / 100f, s.y, s.z);
		scoreText.text = JMFUtils.gm ? JMFUtils.gm.score.ToString() : "0";
	}

	public void showScaleEffect(float timeToTravel, GameObject target)
	{
		// A short pulse when the flying piece lands on the target.
		Vector3 s = target.transform.localScale;
		iTween.ScaleTo(target, iTween.Hash("x", s.x * 1.3f, "y", s.y * 1.3f, "time", 0.2f, "delay", timeToTravel, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(target, iTween.Hash("x", s.x, "y", s.y, "time", 0.3f, "delay", timeToTravel + 0.2f, "easetype", iTween.EaseType.easeOutBack));
	}
}
