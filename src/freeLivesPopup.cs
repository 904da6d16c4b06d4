/*
 * Shows and hides a free-lives popup with scale tweens. It picks the claim button or the download
 * button by whether the saved "CClaiming" preference holds a non-empty string. While the popup is
 * shown it sets TargetBoard's IsLevelOpened and overlay, and hiding clears both. A
 * ClaimedSuccessEvent raised while this component is enabled also hides the popup.
 */
using UnityEngine;

public class freeLivesPopup : MonoBehaviour
{

		public GameObject freeLivesBG;
		public GameObject freeLivesCloseBtn;
		public GameObject claimBtn;
		public GameObject downloadBtn;
		public GameObject freeLivesPoster;
		/// <summary>
		/// Set in Awake, so other scripts can reach the most recently awakened instance through it.
		/// </summary>
		public static freeLivesPopup obj;

		// Use this for initialization
		void Awake ()
		{
				obj = this;
		}

		void OnEnable ()
		{
				GameConfigs2015.ClaimedSuccessEvent += new GameConfigs2015.ClaimedSuccess (hideFreeLivesBG); 
		}

		void OnDisable ()
		{
				// Removing works with a fresh delegate because delegates compare by target and
				// method, which matches the one added in OnEnable.
				GameConfigs2015.ClaimedSuccessEvent -= new GameConfigs2015.ClaimedSuccess (hideFreeLivesBG); 
		}

		public void showFreeLivesBG ()
		{
				TargetBoard.obj.IsLevelOpened = true;
				freeLivesPoster.transform.renderer.material.mainTexture = GameConfigs2015.newGamePic;
				iTween.ScaleTo (freeLivesBG, iTween.Hash ("x", 6.93f, "y", 9.6f, "time", 0.5f, "easetype", iTween.EaseType.spring));

				if (PlayerPrefs.GetString ("CClaiming", string.Empty) != string.Empty) {
						Debug.Log ("claim is not empty::" + PlayerPrefs.GetString ("CClaiming", string.Empty));
						iTween.ScaleTo (claimBtn, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.spring));
				
				} else {
						Debug.Log ("claim is empty");
						iTween.ScaleTo (downloadBtn, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.spring));
				}

				iTween.ScaleTo (freeLivesCloseBtn, iTween.Hash ("x", 1f, "y", 1f, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.spring));
				TargetBoard.obj.ShowBlackImage ();
		}

		public void hideFreeLivesBG ()
		{
				TargetBoard.obj.IsLevelOpened = false;
				iTween.ScaleTo (freeLivesCloseBtn, iTween.Hash ("x", 0f, "y", 0f, "time", 0.3f, "easetype", iTween.EaseType.easeInBack));
				iTween.ScaleTo (downloadBtn, iTween.Hash ("x", 0f, "y", 0f, "time", 0.3f, "delay", 0.2f, "easetype", iTween.EaseType.easeInBack));
				iTween.ScaleTo (claimBtn, iTween.Hash ("x", 0f, "y", 0f, "time", 0.3f, "delay", 0.2f, "easetype", iTween.EaseType.easeInBack));
				// The buttons shrink after 0.2s and the background after 0.5s, so the background
				// goes last, after the close button's 0.3s tween.
				iTween.ScaleTo (freeLivesBG, iTween.Hash ("x", 0f, "y", 0f, "time", 0.3f, "delay", 0.5f, "easetype", iTween.EaseType.easeInBack));
				TargetBoard.obj.HideBlackImage ();
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
}
