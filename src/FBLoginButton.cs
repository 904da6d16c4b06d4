/*
 * Turns a tappable object into a Facebook button whose behaviour is chosen by the inspector flags.
 * When the player is not logged in, a tap records in FBMainMenu's static flags what should happen
 * after login. It then shows a connecting message and fires LoginEvent one second later. When the
 * player is logged in, a tap opens the lives popup, shares, shows invites, or starts login again.
 * While the button is enabled, FBMainMenu.LoggedInEvent drives the label text, hides the button
 * unless ShouldBeActive is set, and toggles the coin reward object.
 */
using UnityEngine;

public class FBLoginButton : MonoBehaviour {
	
	public TextMesh LoginText = null;
	public bool IsAskForLives = false;
	public bool IsShare = false;
	public bool IsBeatShare = false;
	public bool ShouldBeActive = false;
	public bool InviteFbShare = false;
	public bool InviteOnly = false;
	
	public bool ShowFriendsOnLoggedIn = false;
	public bool GoToNextLevelOnLoggedIn = false;
	public GameObject EarnCoinsOnLogIn = null;
	
	public static FBLoginButton Obj;
	
	private bool fbConnectClick = false;
	
	public delegate void Login();
	public static event Login LoginEvent;
	
	private void Awake() {
		// Obj ends up pointing at whichever instance ran Awake last.
		Obj = this;
	}
	
	void Start () {
		// Applies the current login state at start, so the label is right before any login event
		// arrives.
		LoggedInEventHandler (FB.IsLoggedIn);
	}
	
	/// <summary>
	/// Set only by a logged-out tap with GoToNextLevelOnLoggedIn, and it lets the login handler run
	/// even when no label is assigned.
	/// </summary>
	bool isButtonClick = false;
	
    void OnMouseDown()
    {   
		// Taps are ignored while a Facebook popup is open.
		if (FBMainMenu.IsFBPopupOpened){
			return;
		}
		
		if (!FB.IsLoggedIn){
			if (GoToNextLevelOnLoggedIn){ 
				isButtonClick=true;
				FBMainMenu.OpenLevelSelectionOnLoggedIn = true;
			}
			if (IsShare ){ 
				FBMainMenu.IsShareOnLoggedIn = true;
			}			
				
			if (IsAskForLives){
				FBMainMenu.OpenPopupOnLoggedIn = true;
			}
			if (ShowFriendsOnLoggedIn){
				FBMainMenu.ShoouldShowScores = true;
			}
			
			// With no LoginEvent subscriber, a logged-out tap only stores the pending flags.
			if(LoginEvent != null) {
				//----- show some connecting
				Scroll.scrollObj.showFBConnecting();
				// The one-second delay lets the connecting message show before login starts.
				Invoke("callLoginEvent",1.0f);
			}
			
			return;
		}
		if (GoToNextLevelOnLoggedIn){
			Loading.levelName = "LevelSelection";
			Application.LoadLevel("AdamasLoading");
			return;
		}
		if (IsAskForLives){
			if (FBMainMenu.IsFBPopupOpened){
				return;
			}
			FBMainMenu.Instance.OpenPopup();
		}else if (IsShare){
				if (!InviteFbShare){
					if (!IsBeatShare){
						FBMainMenu.Instance.ShareLevelComplete();	
					} else {
						FBMainMenu.Instance.ShareOnBeat();	
					}
					Debug.Log("sharing..");
				} else {
					Debug.Log("invitesharing..");
					FBMainMenu.Instance.InviteShare();	
				}
		} else if (InviteOnly){
			ExitPage.Obj.ShowInviteOnly();
		} else {
			Scroll.scrollObj.showFBConnecting();
			Invoke("callLoginEvent",1.0f);
		}
    }
	
    void OnEnable() {
        FBMainMenu.LoggedInEvent += this.LoggedInEventHandler;
    }

    void OnDisable() {
        FBMainMenu.LoggedInEvent -= this.LoggedInEventHandler;
    }

    void OnDestroy() {
        FBMainMenu.LoggedInEvent -= this.LoggedInEventHandler;
    }

    void LoggedInEventHandler(bool isLoggedIn) {
		if (!LoginText && !isButtonClick) return; 
        if(isLoggedIn) {
			
			if (IsAskForLives){
            	LoginText.text = "GET LIVES";	
			} else if (IsShare ){
				LoginText.text = "SHARE IT";
			}else {
				print ("---- changeFBText 111111");
				// fbConnectClick is set only in callLoginEvent, so the success message appears
				// only after a login that this button started.
				if (fbConnectClick){
					Scroll.scrollObj.showFBSucess();
					fbConnectClick = false;
				}
				// The label becomes DISCONNECT one second later, after the success message.
				Invoke("changeFBText",1.0f);	
				
				if (PlayerPrefs.GetString("fbinvited","false") == "false"){
					gameConfigs.mee.CustomExitPage = true;
				}
			}
			if (!ShouldBeActive){
				gameObject.SetActive(false);
			}
			
        } else {
			if (!IsShare){
				isButtonClick = false;
				if (LoginText) LoginText.text = "CONNECT";
			}
			if (IsAskForLives){
            	LoginText.text = "GET LIVES";	
			}
        }
		
		if (EarnCoinsOnLogIn){
			// The coin reward object is hidden once the ColorCrushMania preference holds a
			// non-empty value, and shown otherwise.
			if (!string.IsNullOrEmpty(PlayerPrefs.GetString("ColorCrushMania",string.Empty))){
				EarnCoinsOnLogIn.SetActive(false);
			} else {
				EarnCoinsOnLogIn.SetActive(true);
			}
		}
    }
	
	void callLoginEvent (){
		fbConnectClick = true;
		LoginEvent();
	}
		
	void changeFBText (){
		print ("---- changeFBText");
		if (LoginText){
			LoginText.text = "DISCONNECT";
		}
	}
}
