/*
 * Shows a leaderboard row for a match already in progress, with a button that resumes it. Awake
 * caches the child widgets, Init binds a score and match and takes the leaderboard from the match,
 * and a click asks for confirmation. Ok creates nothing on the server; it hides the leaderboard
 * and starts the stored match directly.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TT ui match continue.
/// </summary>
public class TTUIMatchContinue : MonoBehaviour
{
	private TTScore scoreData;
	private TTMatch matchData;
	private TTLeaderboard leaderboardData;
	
	private UILabel lblName;
	private UILabel lblScore;
	private UITexture imgPhoto;
	private UIButton btnContinue;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		// Needs children LblName, LblScore, ImgPhoto and BtnContinue with these components, or
		// Awake throws.
		lblName = transform.Find ("LblName").GetComponent<UILabel> ();
		lblScore = transform.Find ("LblScore").GetComponent<UILabel> ();
		imgPhoto = transform.Find ("ImgPhoto").GetComponent<UITexture> ();
		btnContinue = transform.Find ("BtnContinue").GetComponent<UIButton> ();
	}

	/// <summary>
	/// Init the specified score and match.
	/// </summary>
	/// <param name="score">Score.</param>
	/// <param name="match">Match.</param>
	public void Init (TTScore score, TTMatch match)
	{
		scoreData = score;
		matchData = match;
		// The match must not be null, since its leaderboard feeds both the prompt text and
		// StartMatch.
		leaderboardData = match.Leaderboard;

		//perform on click
		btnContinue.onClick.Add (new EventDelegate(OnContinueClick));

		//ui
		lblName.text = scoreData.User.Name;
		lblScore.text = scoreData.Score == 0 ? "No Score" : scoreData.Score.ToString("N0");
		if (scoreData.User.PhotoURL != string.Empty) {
			imgPhoto.gameObject.AddComponent<DownloadTexture> ().url = scoreData.User.PhotoURL;
		}
	}

	/// <summary>
	/// Raises the continue click event.
	/// </summary>
	private void OnContinueClick ()
	{
		Dictionary<string, object> dictParams = new Dictionary<string, object> ();
		dictParams.Add ("title", "Resume Challenge");
		// The prompt names the match's defender, while the images pair the signed-in user's photo
		// with this row's user's photo.
		dictParams.Add ("description", "Do you want to continue playing in " + leaderboardData.Name + " with " + matchData.Defender.Name + "?");
		dictParams.Add ("images", new string[] { TTLoginManager.User.PhotoURL, scoreData.User.PhotoURL });
		TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowModal(TTModalType.okcancel, dictParams, (result) => {
			//perform ok
			if (result == TTModalResult.ok) {				
				//hide leaderboard
				TTSingletonMonoBehaviour<TTUIManager>.Instance.HideLeaderboard();

				//start match
				TTManager.StartMatch(matchData.ObjectID, leaderboardData.ObjectID, matchData.ExtraParams);
			}
		});
	}
}
