/*
 * Static entry point between game code and the social and leaderboard layer. StartMatch and
 * ReceiveItem raise the static MatchStart and ItemReceived events, and the read-only properties
 * report Facebook session state and whether TTUIManager has UI shown. Awake starts login through
 * TTLoginManager. Each Show, Check or Submit method stores the caller's callback in a TTUIManager
 * exit slot, then asks TTUIManager to open the matching screen.
 */
using UnityEngine;

public class TTManager : TTSingletonMonoBehaviour<TTManager>
{
	public static event MatchStartDelegate MatchStart;

	public delegate void MatchStartDelegate (string matchId,string ledaderboardId, string matchParams);

	public static event ReceiveItemDelegate ItemReceived;

	public delegate void ReceiveItemDelegate (TTInventory item,int quantity);

	public static void StartMatch (string matchId,string leaderboardId,string matchParams)
	{
		// Invoking an event that has no handlers would throw, so it is raised only when at least
		// one subscriber is attached.
		if (MatchStart != null) {
			MatchStart (matchId, leaderboardId, matchParams);
		}
	}

	public static void ReceiveItem (TTInventory item,int quantity)
	{
		if (ItemReceived != null) {
			ItemReceived (item, quantity);
		}
	}

	public static bool IsFacebookReady {
		get {
			return TTLoginManager.loginSessions [TTLoginType.Facebook].IsInitialized;
		}
	}

	public static bool IsFacebookLoggedIn {
		get {
			// True only when a saved login exists and the Facebook session also reports logged in;
			// either one alone gives false.
			return TTLoginManager.HasSavedLogin && TTLoginManager.loginSessions [TTLoginType.Facebook].IsLoggedIn;
		}
	}

	public static bool IsUIShown {
		get {
			return TTUIManager.Instance.uiShown;
		}
	}

	protected override void Awake ()
	{
		base.Awake ();
		TTLoginManager.InitLogin ();
	}

	public void ShowLogin (System.Action doneCallback)
	{
		TTUIManager.Instance.LoginExit = doneCallback;
		TTUIManager.Instance.ShowLogin ();
	}

	public void ShowLeaderboard (string leaderboardId, System.Action doneCallback)
	{
		TTUIManager.Instance.LeaderboardExit = doneCallback;
		// This overload opens the leaderboard at page 0; the other overload takes the starting
		// page from the caller.
		TTUIManager.Instance.ShowLeaderboard (leaderboardId, 0);
	}

	public void ShowLeaderboard (string leaderboardId, int startingPage, System.Action doneCallback)
	{
		TTUIManager.Instance.LeaderboardExit = doneCallback;
		TTUIManager.Instance.ShowLeaderboard (leaderboardId, startingPage);
	}

	public void ShowRequestItem (string itemId, int quantity, System.Action doneCallback)
	{
		TTUIManager.Instance.RequestExit = doneCallback;
		TTUIManager.Instance.ShowRequest (itemId, quantity);
	}

	public void CheckNotifications (System.Action doneCallback)
	{
		TTUIManager.Instance.CheckNotificationExit = doneCallback;
		// Starts at page 0, like the single-argument leaderboard overload.
		TTUIManager.Instance.ShowNotifications (0);
	}

	public void CheckNotifications (int startingPage, System.Action doneCallback)
	{
		TTUIManager.Instance.CheckNotificationExit = doneCallback;
		TTUIManager.Instance.ShowNotifications (startingPage);
	}

	public void ShowRequestNotifications (string itemId, int quantity, System.Action doneCallback)
	{
		TTUIManager.Instance.RequestNotificationExit = doneCallback;
		TTUIManager.Instance.ShowRequestNotifications (itemId, quantity, 0);
	}

	public void ShowRequestNotifications (int startingPage, string itemId, int quantity, System.Action doneCallback)
	{
		TTUIManager.Instance.RequestNotificationExit = doneCallback;
		TTUIManager.Instance.ShowRequestNotifications (itemId, quantity, startingPage);
	}

	public void SubmitScore (string leaderboardId, int score, System.Action doneCallback)
	{
		// Scores go through TTUIManager screens rather than being sent from here. The callback is
		// stored before the screen is shown, so the slot already holds it when that screen runs.
		TTUIManager.Instance.SubmitScoreFinished = doneCallback;
		TTUIManager.Instance.ShowSubmitScore (leaderboardId, score);
	}

	public void SubmitMatchScore (string matchId, int score, System.Action doneCallback)
	{
		TTUIManager.Instance.SubmitMatchScoreFinished = doneCallback;
		TTUIManager.Instance.ShowSubmitMatchScore (matchId, score);
	}
}
