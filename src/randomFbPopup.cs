/*
 * Opens life and invite popups through other singletons.
 */
using UnityEngine;

public class randomFBPopup : MonoBehaviour {
	
	int randomValue;
	// Use this for initialization
	void Start () {
		
	}
	void showGetMoreLifes(){
		Buttonlives.obj.callShowLIfePage ( );
		loadState.showGetMoreLifesPop = false;
	}
	/// <summary>
	/// Offers free lives only when the user is logged out of Facebook, and records that the popup
	/// is open.
	/// </summary>
	void showFreeLives(){
		if (!FB.IsLoggedIn) {
			TargetBoard.obj.showWantLivesPop ();
			loadState.freeLivePopOpen = true;
		}
	}

	/// <summary>
	/// Opens the invite popup only when logged in and no Facebook popup is already open.
	/// </summary>
	void showInvitePop()
	{
		if(FB.IsLoggedIn){
			if(FBMainMenu.IsFBPopupOpened) {
				return ;
			}
			FBMainMenu.Instance.OpenPopup ();
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
