/*
 * Shows a resumable match row with the defender's name, leaderboard name and photo. Awake caches
 * the children by name and Init fills them from the match. A click opens an OK/Cancel modal, and
 * on OK the code hides the notifications and starts the match through TTManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTUINotificationContinue : MonoBehaviour
{
  TTMatch matchData;
  UILabel lblName;
  UILabel lblLevel;
  UITexture imgPhoto;
  UIButton btnContinue;

  void Awake()
  {
    lblName = transform.Find("LblName").GetComponent<UILabel>();
    lblLevel = transform.Find("LblLevel").GetComponent<UILabel>();
    imgPhoto = transform.Find("ImgPhoto").GetComponent<UITexture>();
    btnContinue = transform.Find("BtnContinue").GetComponent<UIButton>();
  }

  public void Init(TTMatch match)
  {
    matchData = match;

    // Wired in Init, which relies on Awake having already cached btnContinue.
    btnContinue.onClick.Add(new EventDelegate(OnContinueClick));

    lblName.text = matchData.Defender.Name;
    lblLevel.text = matchData.Leaderboard.Name;
    // A photo download is started only when a URL is present, by adding DownloadTexture to the
    // image object.
    if(matchData.Defender.PhotoURL != string.Empty)
    {
      imgPhoto.gameObject.AddComponent<DownloadTexture>().url = matchData.Defender.PhotoURL;
    }
  }

  void OnContinueClick()
  {
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    parameters.Add("title", "Resume Challenge");
    parameters.Add("description", "Do you want to continue playing in " + matchData.Leaderboard.Name + " with " + matchData.Defender.Name + "?");
    parameters.Add("images", new string[] { matchData.Attacker.PhotoURL, matchData.Defender.PhotoURL });

    // Only an ok result acts; cancel leaves the row as it is. StartMatch receives the match id,
    // leaderboard id and extra parameters.
    TTUIManager.Instance.ShowModal(TTModalType.okcancel, parameters, (result) => {
      if(result == TTModalResult.ok)
      {
        TTUIManager.Instance.HideNotifications();
        TTManager.StartMatch(matchData.ObjectID, matchData.Leaderboard.ObjectID, matchData.ExtraParams);
      }
    });
  }
}
