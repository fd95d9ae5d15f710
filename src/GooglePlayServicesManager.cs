/*
 * Posts level progress to a leaderboard and opens its UI. If no sign-in has yet succeeded in this
 * object, it signs in the local user first. Success is remembered in a field.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GooglePlayServicesManager : MonoBehaviour {

	public static GooglePlayServicesManager _instance;
	public string leaderboard = "YOUR_LEADERBOARD_ID";
	bool loginSuccessful;
	// Use this for initialization
	void Start () {
		// The shared reference is set in Start rather than Awake, so it is null until this
		// object's Start runs.
		_instance = this;
	
	}


	public void PostScoreOnLeaderBoard(long levelCompleted){
		
		if (loginSuccessful) {
					Social.ReportScore (levelCompleted, leaderboard, success1 => {
						if (success1) {
							Debug.Log ("Successfully uploaded");
						}
					});
		} else {

			Social.localUser.Authenticate (success => {
				if (success) {
					loginSuccessful = true;
					Social.ReportScore (levelCompleted, leaderboard, success1 => {
						
					});
				} else {
					Debug.Log ("unsuccessful");
				}
			});
		}
	}
	/// <summary>
	/// The Play Games platform is activated before any sign-in here, so the Social calls go through
	/// it.
	/// </summary>
	public  void ShowLeaderBoard(){
		GooglePlayGames.PlayGamesPlatform.Activate ();
		if (loginSuccessful) {
			PostScoreOnLeaderBoard(LevelLockManager.instance.getNumberOfLevelsCrossed()-1);
			Social.ShowLeaderboardUI ();
		} else {

			Social.localUser.Authenticate (success => {
				if (success) {
					loginSuccessful = true;
					PostScoreOnLeaderBoard(LevelLockManager.instance.getNumberOfLevelsCrossed()-1);
					Social.ShowLeaderboardUI ();
				}else {
					Debug.Log ("unsuccessful");
				}
			});
		}
	}
}
