/*
 * On mobile builds, starts Google Play Game Services when the component starts and keeps the
 * static isSignG flag in step with its sign-in success and failure events. Static helpers unlock
 * achievements by comparing the stored count of unlocked levels with a threshold for each
 * achievement. Others submit scores and open the achievements or leaderboard screens, and they
 * start sign-in instead when the player is not signed in.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {

	//Specify the Leaderboard ID for GPG
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	//Specify the Achievement IDs 

	public static string[] Achievements = {"YOUR_ACHIEVEMENT_ID_1", 
		"YOUR_ACHIEVEMENT_ID_2", 
		"YOUR_ACHIEVEMENT_ID_3",
		"YOUR_ACHIEVEMENT_ID_4","YOUR_ACHIEVEMENT_ID_5","YOUR_ACHIEVEMENT_ID_6","YOUR_ACHIEVEMENT_ID_7","YOUR_ACHIEVEMENT_ID_8","YOUR_ACHIEVEMENT_ID_9","YOUR_ACHIEVEMENT_ID_10"};
	//Specify the Level conditions to unlock achievements here...
	public static int[] UnlockAchievementLevel = {
		5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };

	public static bool isSignG =false;

	void Start(){
		if(gameConfigs.ForMobile) {
			PlayGameServices.init("YOUR_GPG_APP_ID", true, true, true);
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
		}

	}
	void Update(){

	}

	void OnDisable(){

		if(gameConfigs.ForMobile) {
			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		}

	}

	void authenticationSucceededEvent(string param) {
		Debug.Log ("Sign in Success GPG");
		isSignG = true;

	}	
	
	void HandleAuthenticationFailedEvent(string param) {
		Debug.Log ("Sign in failed GPG");
		isSignG=false;
	}

	public static void CheckAchievments() {

	
		if(gameConfigs.ForMobile) {
		for(int i = 0; i < Achievements.Length; i++) {
			
			// Achievements and UnlockAchievementLevel are paired by index, and the loop runs over
			// Achievements.Length, so UnlockAchievementLevel needs at least as many entries. For
			// example, a stored value of 23 unlocks the first four IDs (thresholds 5, 10, 15, 20).
			if(PlayerPrefs.GetInt( StoreManager.levelsUnlockedStr) >= UnlockAchievementLevel[i]) {
				PlayGameServices.unlockAchievement(Achievements[i],true);
			}
		}
		}
	}

	public static void PushLeaderBoardScore(long score) {
		PlayGameServices.submitScore(LeaderBoardID, score);
	}

	public static void ShowAchievements() {
		// When the player is not signed in, this call only starts authentication, so the player
		// has to ask again to see the screen.
		if(PlayGameServices.isSignedIn()) {
			PlayGameServices.showAchievements();
		} else {
			PlayGameServices.authenticate();
		}
	}

	public static void ShowLeaderBoard() {
		if(PlayGameServices.isSignedIn()) {
			PlayGameServices.showLeaderboards();
		} else {
			PlayGameServices.authenticate();
		}
	}
}
