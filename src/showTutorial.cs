using UnityEngine;

// The tutorial hand that fakes a swipe on the first dots level.
public class showTutorial : MonoBehaviour {
	public static showTutorial obj;
	public GameObject fakeSwipe;

	void Awake()
	{
		obj = this;
		fakeSwipe.SetActive(false);
	}

	public void enableFakeSwipe()
	{
		fakeSwipe.SetActive(true);
		iTween.MoveTo(fakeSwipe, iTween.Hash("x", fakeSwipe.transform.localPosition.x + 2f, "islocal", true, "time", 1f, "looptype", "pingPong", "easetype", "linear"));
	}
}
