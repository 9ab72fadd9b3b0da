/*
 * A test screen that draws buttons, each calling one TTManager, TTLeaderboardManager or
 * TTRequestManager operation, and shows progress in a status label. Overlay operations deactivate
 * this object until their callback reactivates it, so the buttons vanish while the overlay runs.
 * The two count operations leave the screen up and report the array length, or a not-logged-in
 * message when the array is null.
 */
using UnityEngine;
using System;

public class TestUI : MonoBehaviour {
	
	/// <summary>
	/// Text of the centred label; every button handler and callback writes to it.
	/// </summary>
	String status;
	
	// Use this for initialization
	void Start () {
		status = "Starting Fentaza SDK";
	}
	
	/// <summary>
	/// Buttons form two 140 by 40 columns at half the screen width minus 150 and plus 10, with rows
	/// 50 apart from y 25. On an 800 wide screen the columns sit at x 250 and x 410.
	/// </summary>
	void OnGUI(){
		GUI.Label(new Rect(Screen.width / 2 - 100, 400, 200, 80), status);
		
		if(GUI.Button(new Rect(Screen.width / 2 - 150, 25, 140, 40), "Login with Facebook")){
			
			status = "Logging in to Facebook..\nPlease wait until this message changes to DONE";
			// An inactive object gets no OnGUI calls, so this hides every button until the
			// callback sets the object active again.
			gameObject.SetActive(false);
			TTManager.Instance.ShowLogin(() => {
				gameObject.SetActive(true);
				
				// The callback reads the login state afresh, so a completed flow that leaves the
				// user logged out shows the logged-out message.
				if(TTManager.IsFacebookLoggedIn){
					status = "DONE: Welcome " + TTLoginManager.User.Name;
					Debug.Log("PlayerID: " + TTLoginManager.User.ObjectID);
				} else {
					status = "DONE: Logged out!";
				}
			});
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 - 150, 75, 140, 40), "Show Leaderboard")){
			
			status = "Showing leaderboard..\nPlease wait until this message changes to DONE";
			gameObject.SetActive(false);
			// Passes a fixed leaderboard id string and 0 as the second argument.
			TTManager.Instance.ShowLeaderboard("52576c2c2abd0eb52900516e", 0, () => {
				gameObject.SetActive(true);
			});
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 - 150, 125, 140, 40), "Check Notifications")){
			
			status = "Checking notifications..";
			gameObject.SetActive(false);
			TTManager.Instance.CheckNotifications(1, () => {
				status = "Check notifications done!";
						
				gameObject.SetActive(true);
			});
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 - 150, 175, 140, 40), "Show Request")){

			status = "Showing request list..";
			gameObject.SetActive(false);
			// The request overlay and the request notifications below use the same id string and
			// 100.
			TTManager.Instance.ShowRequestItem("5331426bf8112912030b03b8", 100, () => {
				status = "Check request done!";
						
				gameObject.SetActive(true);
			});
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 - 150, 225, 140, 40), "Show Request\nNotifications")){

			status = "Showing request notifications..";
			gameObject.SetActive(false);
			TTManager.Instance.ShowRequestNotifications("5331426bf8112912030b03b8", 100, () => {
				status = "Request notifications done!";
						
				gameObject.SetActive(true);
			});
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 + 10, 25, 140, 40), "Submit Score")){
			
			status = "Submitting score..";
			gameObject.SetActive(false);
			// Submits a fixed score of 40000 to the same leaderboard id the Show Leaderboard
			// button uses.
			TTManager.Instance.SubmitScore("52576c2c2abd0eb52900516e", 40000, () => {
				gameObject.SetActive(true);
				status = "Submit score finished";
			});
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 + 10, 75, 140, 40), "Submit Match Score")){
			
			status = "Submitting match score..";
			gameObject.SetActive(false);
			TTManager.Instance.SubmitMatchScore("52f1fe934971b80c3901bc34", 40000, () => {
				gameObject.SetActive(true);
				status = "Submit match score finished";
			});
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 + 10, 125, 140, 40), "Count Matches")){
			
			status = "Counting matches..";
			// The object stays active here, so the buttons remain clickable while the retrieval
			// runs.
			TTLeaderboardManager.RetrieveAllMatches((TTMatch[] result) => {
				if(result == null){
					status = "User has not logged in yet";
				} else {
					status = string.Format("{0} matches retrieved!", result.Length);
				}
			});
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 + 10, 175, 140, 40), "Count Requests")){
			
			status = "Counting requests..";
			TTRequestManager.RetrieveAllRequests((TTRequest[] result) => {
				if(result == null){
					status = "User has not logged in yet";
				} else {
					status = string.Format("{0} requests retrieved!", result.Length);
				}
			});
		}
	}
	
}
