/*
 * Shows one leaderboard row with a challenge button. Awake caches the child widgets, Init binds a
 * score and leaderboard to them, and a click asks for confirmation before creating a match against
 * that row's user. A created match closes the leaderboard and starts play, while a failed one
 * shows an error. Init must run after Awake.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TT ui match challenge.
/// </summary>
public class TTUIMatchChallenge : MonoBehaviour
{
	private TTScore scoreData;
	private TTLeaderboard leaderboardData;
	
	private UILabel lblName;
	private UILabel lblScore;
	private UITexture imgPhoto;
	private UIButton btnChallenge;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		// Children named LblName, LblScore, ImgPhoto and BtnChallenge must exist with these
		// components, or Find returns null and GetComponent throws.
		lblName = transform.Find ("LblName").GetComponent<UILabel> ();
		lblScore = transform.Find ("LblScore").GetComponent<UILabel> ();
		imgPhoto = transform.Find ("ImgPhoto").GetComponent<UITexture> ();
		btnChallenge = transform.Find ("BtnChallenge").GetComponent<UIButton> ();
	}

	/// <summary>
	/// Init the specified score, leaderboard and isEnabled.
	/// </summary>
	/// <param name="score">Score.</param>
	/// <param name="leaderboard">Leaderboard.</param>
	/// <param name="isEnabled">If set to <c>true</c> is enabled.</param>
	public void Init (TTScore score, TTLeaderboard leaderboard, bool isEnabled = true)
	{
		scoreData = score;
		leaderboardData = leaderboard;

		//perform on click
		btnChallenge.isEnabled = isEnabled;
		btnChallenge.onClick.Add (new EventDelegate(OnChallengeClick));

		//ui
		lblName.text = scoreData.User.Name;
		// A zero score reads "No Score"; otherwise N0 adds group separators and drops decimals, so
		// 12345 shows as 12,345 in an English culture.
		lblScore.text = scoreData.Score == 0 ? "No Score" : scoreData.Score.ToString("N0");
		// The photo download starts only for a non-empty URL.
		if (scoreData.User.PhotoURL != string.Empty) {
			imgPhoto.gameObject.AddComponent<DownloadTexture> ().url = scoreData.User.PhotoURL;
		}
	}

	/// <summary>
	/// Raises the challenge click event.
	/// </summary>
	private void OnChallengeClick ()
	{
		Dictionary<string, object> dictParams = new Dictionary<string, object> ();
		dictParams.Add ("title", "Challenge Friend");
		dictParams.Add ("description", "Do you want to challenge " + scoreData.User.Name + " in " + leaderboardData.Name + "?");
		// The signed-in user's photo comes first, the opponent's second.
		dictParams.Add ("images", new string[] { TTLoginManager.User.PhotoURL, scoreData.User.PhotoURL });
		// Cancel does nothing. Ok shows loading, then creates a match from the signed-in user's,
		// this row's user's and the leaderboard's IDs. The callback hides loading before checking
		// the result, so both outcomes clear it.
		TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowModal(TTModalType.okcancel, dictParams, (result) => {
			//perform ok
			if (result == TTModalResult.ok) {				
				//show loading
				TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowLoading();

				//create match
				TTLeaderboardManager.CreateMatch(TTLoginManager.User.ObjectID, scoreData.User.ObjectID, leaderboardData.ObjectID, string.Empty, new System.Action<TTMatch>((match) => {
					//hide loading
					TTSingletonMonoBehaviour<TTUIManager>.Instance.HideLoading();

					//error
					if (match == null) {
						// A null match means creation failed. Returning here keeps the leaderboard
						// open behind the error modal.
						Dictionary<string, object> dictParams2 = new Dictionary<string, object> ();
						dictParams2.Add ("title", "Error");
						dictParams2.Add ("description", "There is an error in creating the match, please try again later.");
						TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowModal(TTModalType.ok, dictParams2, null);
						return;
					}

					//hide leaderboard
					TTSingletonMonoBehaviour<TTUIManager>.Instance.HideLeaderboard();

					//start match
					TTManager.StartMatch(match.ObjectID, leaderboardData.ObjectID, match.ExtraParams);
				}));			
			}
		});
	}
}
