using UnityEngine;

// The more-games web view (shown on exit when the custom exit page is not used); here a panel child.
public class WebViewTest : MonoBehaviour {
	public static WebViewTest mee;
	public static bool ismoreGamesShowing;
	public GameObject webView;

	void Awake()
	{
		mee = this;
		webView.SetActive(false);
	}

	public void myStart2()
	{
		webView.SetActive(true);
		ismoreGamesShowing = true;
	}

	public void hidWebView()
	{
		webView.SetActive(false);
		ismoreGamesShowing = false;
	}
}
