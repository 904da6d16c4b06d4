using UnityEngine;

// The Facebook messages button: a badge with the number of pending requests; a tap opens the requests popup.
public class FBMessageButton : MonoBehaviour {
	public GameObject Badge;
	public TextMesh CountText;

	void Start()
	{
		GotMessages();
	}

	public void GotMessages()
	{
		int count = FBMainMenu.Instance.NoOfRequests;
		CountText.text = count.ToString();
		Badge.SetActive(count > 0);
		CountText.gameObject.SetActive(count > 0);
	}

	void OnMouseDown()
	{
		if (FB.IsLoggedIn && !FBMainMenu.IsFBPopupOpened)
			FBMainMenu.Instance.ShowRequests();
	}
}
