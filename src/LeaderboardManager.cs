/*
 * Activates the Play Games platform and signs in once per process, guarded by the static
 * reloadedGame flag, then reports scores and shows the leaderboard through Unity's Social API.
 */
using UnityEngine;
using GooglePlayGames;
public class LeaderboardManager : MonoBehaviour {

    public static bool reloadedGame = true;
    public static LeaderboardManager instance;
    private bool isAuthenticatedToGameCenter = false;
 
 
   

    // Use this for initialization
    public void Start () {
	instance = this;	
    	if(reloadedGame)
		{
			Debug.Log("in reloaded game editor");
		reloadedGame = false;
		GooglePlayGames.PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("Login Sucess");

			}  else
			{
				Debug.Log("Login failed");
			}
		});
	}
    }


    public void  ShowLeaderboard()
	{
		// Authenticates again on each call and shows the leaderboard only if sign-in succeeds.
		Social.localUser.Authenticate( (bool success) => {
			if (success) {
				Debug.Log("Login Sucess");
				Social.ShowLeaderboardUI();

			}  else
			{
				Debug.Log("Login failed");

			}
		});
	}


	public void ReportScore(long score,string leaderboardID){
		Social.ReportScore(
			score, 
			leaderboardID, 
			(bool success) => {
			if (success) 
			{
					// Records whether the last score report succeeded.
					isAuthenticatedToGameCenter = true;
			} 
			else 
			{
				Debug.Log("Add Score Fail");
					isAuthenticatedToGameCenter = false;
			}

			}
		);
	}
	

	public void updateScore(long score,string leaderId)
	{
	ReportScore(score,leaderId);
	}
}
