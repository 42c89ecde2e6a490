/*
 * Keeps one persistent component that wraps the Play Games social platform. Awake registers the
 * first instance, activates the platform and starts a silent sign-in; any later copy destroys its
 * own GameObject. The instance getter finds an existing component or creates one. Every public
 * method checks the local user's sign-in first. The show methods fall back to a sign-in prompt,
 * while the report methods do nothing when signed out. All result callbacks are ignored.
 */
using UnityEngine;
using GooglePlayGames;

public class PlayGames : MonoBehaviour
{
	private static PlayGames _instance;
	
	/// <summary>
	/// AddComponent runs Awake right away, so a newly created object activates the platform before
	/// the getter returns it.
	/// </summary>
	public static PlayGames instance {
		get {
			if (_instance == null) {
				if (FindObjectOfType <PlayGames>()) {
					_instance = FindObjectOfType <PlayGames>();
				} else {
					_instance = new GameObject("Play").AddComponent<PlayGames>();
				}
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	
	void Awake ()
	{
		// The first instance to wake becomes the singleton.
		if (_instance == null) {
			_instance = this;
			PlayGamesPlatform.Activate();										//activate playgames platform
			((PlayGamesPlatform)Social.Active).Authenticate((bool success) => {	//auth with no messages
			}, true);																		
			DontDestroyOnLoad(this);
		} else {
			if (this != _instance) {
				Destroy (gameObject);
			}
		}
	}
	
	/// <summary>
	/// Without the silent flag, sign-in UI may be shown. The result is discarded, so callers do not
	/// learn whether it worked.
	/// </summary>
	public void Authenticate ()
	{
		if(!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
			});
		}
	}

	public bool IsAuthenticated ()
	{
		return Social.localUser.authenticated; 
	}

	public void ShowLeaderboard ()
	{
		// When signed out, this only starts sign-in and does not open the leaderboard afterward;
		// the user has to ask again.
		if(Social.localUser.authenticated) ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID");
		else Authenticate();
	}

	public void ShowAchievements ()
	{
		if(Social.localUser.authenticated) ((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
		else Authenticate();
	}

	/// <summary>
	/// The thresholds add up: a score of 150 unlocks the 50 and 100 achievements at full progress.
	/// Under 50, only the leaderboard score is sent.
	/// </summary>
	public void SendScore (int score)
	{
		if (Social.localUser.authenticated) {
			Social.ReportScore (score, "LEADERBOARD_ID", (bool success) => {});
			if (score >= 50)
				Social.ReportProgress ("ACHIEVEMENT_SCORE_50_ID", 100.0, (bool success) => {});
			if (score >= 100)
				Social.ReportProgress ("ACHIEVEMENT_SCORE_100_ID", 100.0, (bool success) => {});
			if (score >= 200)
				Social.ReportProgress ("ACHIEVEMENT_SCORE_200_ID", 100.0, (bool success) => {});
			if (score >= 300)
				Social.ReportProgress ("ACHIEVEMENT_SCORE_300_ID", 100.0, (bool success) => {});
		} 
	}

	/// <summary>
	/// Both red achievements get the same increment, so they always advance together. The green,
	/// blue and yellow methods follow the same pattern.
	/// </summary>
	public void IncreaseRed (int num)
	{
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_RED_1_ID", num, (bool success) => {});
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_RED_2_ID", num, (bool success) => {});
		}
	}
	
	public void IncreaseGreen (int num)
	{
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_GREEN_1_ID", num, (bool success) => {});
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_GREEN_2_ID", num, (bool success) => {});
		}
	}
	
	public void IncreaseBlue (int num)
	{
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_BLUE_1_ID", num, (bool success) => {});
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_BLUE_2_ID", num, (bool success) => {});
		}
	}
	
	public void IncreaseYellow (int num)
	{
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_YELLOW_1_ID", num, (bool success) => {});
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_YELLOW_2_ID", num, (bool success) => {});
		}
	}

	/// <summary>
	/// Capsule, freeze, extra ball and shield each have one achievement that gets the whole
	/// increment.
	/// </summary>
	public void IncreaseCapsule (int num)
	{
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_CAPSULE_ID", num, (bool success) => {});
		}
	}	

	public void IncreaseFreeze (int num)
	{
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_FREEZE_ID", num, (bool success) => {});
		}
	}

	public void IncreaseExtraball (int num)
	{
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_EXTRABALL_ID", num, (bool success) => {});
		}
	}

	public void IncreaseShield (int num)
	{
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_SHIELD_ID", num, (bool success) => {});
		}
	}
}
