/*
 * Shows and hides a persistent exit or invite page that survives scene loads. When Facebook is
 * logged in it uses its own camera and the friends popup. Otherwise the exit request goes to the
 * web view. Enabling the page hides the friend-list chrome. Disabling it restores that chrome and
 * closes every ClosePopup, so the Show and Hide methods rely on SetActive triggering those
 * handlers.
 */
using UnityEngine;

public class ExitPage : MonoBehaviour {
	public GameObject Close;
	public GameObject BG;
	public GameObject AllFriends;
	public GameObject AppFriends;
	public GameObject Send;
	public GameObject SelectAll;
	public GameObject Tint;

	public GameObject yesBtn;
	public GameObject noBtn;
	public GameObject closeBtn;

	public GameObject exitTransBG;

	public static ExitPage Obj;

	public Camera Exitcam;

	public GameObject InviteBtn;
	public TextMesh exitTxt;

	void Awake() {
		Obj = this;
		DontDestroyOnLoad (gameObject);

		// An unset GameObject tests false, so this object registers itself only when no page is
		// registered yet.
		if (!GameConfigs2015.mee.HideExitPage) {
			

			GameConfigs2015.mee.HideExitPage = gameObject;
		}
	}
	// Use this for initialization
	void Start () {

		closeBtn.SetActive (false);
		
		// The page starts hidden, and the Show methods reactivate it.
		gameObject.SetActive (false);
	}

	void ShowFbFriendsList() 
	{
		
		if (FB.IsLoggedIn) {
					FBMainMenu.Instance.OpenPopup ();
		}
	}
	
	void OnEnable () {

		// Enabling while logged in hides close, background, send, tint and both friend lists,
		// leaving SelectAll visible. OnDisable turns most of these back on.
		if (FB.IsLoggedIn) {
						Close.SetActive (false);
						BG.SetActive (false);
						AllFriends.SetActive (false);
						Send.SetActive (false);
						SelectAll.SetActive (true);
						Tint.SetActive (false);
						AppFriends.SetActive (false);
				}
	}

	

	void OnDisable() {
				if (FB.IsLoggedIn) {
						try {

								Close.SetActive (true);
								BG.SetActive (true);
								AllFriends.SetActive (false);
								Send.SetActive (true);
								SelectAll.SetActive (true);
								Tint.SetActive (true);
								AppFriends.SetActive (false);

								// Any failure while restoring is logged and not rethrown from
								// OnDisable.
								ClosePopup[] popups = FindObjectsOfType<ClosePopup> ();
								foreach (ClosePopup item in popups) {
										item.HidePopup ();
								}
						}
			catch(System.Exception e) 
			{
				Debug.Log("exception at exit game::" + e);
			}
				}
	}


	
	public void ShowExitPage()
	{


		// Int Random.Range gives 0 to 99, so a logged-in player sees the custom page on 60 of 100
		// calls. Everyone else gets the web view.
		if (FB.IsLoggedIn && Random.Range(0,100) < 60) {
				Debug.Log ("Renlatia ShowExitPage custom");
			
				ClosePopup[] popups = FindObjectsOfType<ClosePopup>();
				foreach(ClosePopup item in popups)
				{
					item.HidePopup();
				}
			
				// Activating runs OnEnable first, so the chrome is already hidden when the friends
				// popup opens and the yes/no buttons appear.
				gameObject.SetActive(true);
									Exitcam.gameObject.SetActive (true);
			
				ShowFbFriendsList ();
	
									closeBtn.SetActive (false);
									yesBtn.SetActive (true);
									noBtn.SetActive (true);
				
									exitTxt.gameObject.SetActive (true);
		}
		else
		{
				Debug.Log ("Renlatia ShowExitPage myStart2");
				WebViewTest.mee.myStart2();
		}
	}


	
	public void ShowInviteOnly()
	{
		// A logged-out call does nothing here, unlike ShowExitPage, which falls back to the web
		// view.
		if (FB.IsLoggedIn) {
						Debug.Log ("Renlatia ShowExitPage custom");
				
						ClosePopup[] popups = FindObjectsOfType<ClosePopup> ();
						foreach (ClosePopup item in popups) {
								item.HidePopup ();
						}
				
						gameObject.SetActive (true);
						Exitcam.gameObject.SetActive (true);
			
						ShowFbFriendsList ();
	
						// Invite mode shows only the close button, without the exit text or
						// yes/no.
						closeBtn.SetActive (true);
						yesBtn.SetActive (false);
						noBtn.SetActive (false);
				
						exitTxt.gameObject.SetActive (false);
				}
	}
	
	public void HideExitPage()
	{



		if (FB.IsLoggedIn) {
				Debug.Log ("Renlatia HideExitPage custom");
		
				ClosePopup[] popups = FindObjectsOfType<ClosePopup> ();
				foreach (ClosePopup item in popups) {
						item.HidePopup ();
				}
		
				Exitcam.gameObject.SetActive (false);
				// Deactivating runs OnDisable, which restores the chrome and closes the popups
				// again.
				gameObject.SetActive (false);
                
		
				WebViewTest.mee.hidWebView();

		}
		else
		{
			// The web view is hidden in both branches.
			WebViewTest.mee.hidWebView();
		}
	}
	
	public void HideInviteOnly(){
		if (FB.IsLoggedIn) {
				Debug.Log ("Renlatia HideExitPage custom");
		
				// Unlike HideExitPage, this leaves the web view and popups untouched. It only
				// resets WebViewTest's flag and hides the close button.
				Exitcam.gameObject.SetActive (false);
				gameObject.SetActive (false);
                
		
				WebViewTest.ismoreGamesShowing = false;

				closeBtn.SetActive (false);
		}
	}

	void OnMouseDown() {
	}
}
