using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TT ui match ask: a friend who challenged the user.
/// </summary>
public class TTUIMatchAsk : MonoBehaviour
{
	private TTScore scoreData;
	private TTMatch matchData;
	private TTLeaderboard leaderboardData;
	
	private UILabel lblName;
	private UILabel lblScore;
	private UITexture imgPhoto;
	private UIButton btnAccept;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		lblName = transform.Find ("LblName").GetComponent<UILabel> ();
		lblScore = transform.Find ("LblScore").GetComponent<UILabel> ();
		imgPhoto = transform.Find ("ImgPhoto").GetComponent<UITexture> ();
		btnAccept = transform.Find ("BtnAccept").GetComponent<UIButton> ();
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
		leaderboardData = match.Leaderboard;

		//perform on click
		btnAccept.onClick.Add (new EventDelegate(OnAcceptClick));

		//ui
		lblName.text = scoreData.User.Name;
		lblScore.text = scoreData.Score == 0 ? "No Score" : scoreData.Score.ToString("N0");
		if (scoreData.User.PhotoURL != string.Empty) {
			imgPhoto.gameObject.AddComponent<DownloadTexture> ().url = scoreData.User.PhotoURL;
		}
	}

	/// <summary>
	/// Raises the accept click event.
	/// </summary>
	private void OnAcceptClick ()
	{
		Dictionary<string, object> dictParams = new Dictionary<string, object> ();
		dictParams.Add ("title", "Accept Challenge");
		dictParams.Add ("description", matchData.Attacker.Name + " scored " + matchData.AttackerScore.ToString("N0") + " in " + leaderboardData.Name + ". Do you want to accept the challenge?");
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
