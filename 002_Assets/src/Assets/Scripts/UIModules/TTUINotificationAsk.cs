using UnityEngine;
using System.Collections.Generic;

public class TTUINotificationAsk : MonoBehaviour
{
  TTMatch matchData;
  UILabel lblName;
  UILabel lblLevel;
  UITexture imgPhoto;
  UIButton btnAccept;

  void Awake()
  {
    lblName = transform.Find("LblName").GetComponent<UILabel>();
    lblLevel = transform.Find("LblLevel").GetComponent<UILabel>();
    imgPhoto = transform.Find("ImgPhoto").GetComponent<UITexture>();
    btnAccept = transform.Find("BtnAccept").GetComponent<UIButton>();
  }

  public void Init(TTMatch match)
  {
    matchData = match;

    btnAccept.onClick.Add(new EventDelegate(OnAcceptClick));

    lblName.text = matchData.Attacker.Name;
    lblLevel.text = matchData.Leaderboard.Name;
    if(matchData.Attacker.PhotoURL != string.Empty)
    {
      imgPhoto.gameObject.AddComponent<DownloadTexture>().url = matchData.Attacker.PhotoURL;
    }
  }

  void OnAcceptClick()
  {
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    parameters.Add("title", "Accept Challenge");
    parameters.Add("description", matchData.Attacker.Name + " challenges you in " + matchData.Leaderboard.Name + " with " + matchData.AttackerScore.ToString("N0") + ". Do you want to play?");
    parameters.Add("images", new string[] { matchData.Attacker.PhotoURL, matchData.Defender.PhotoURL });

    TTUIManager.Instance.ShowModal(TTModalType.okcancel, parameters, (result) => {
      if(result == TTModalResult.ok)
      {
        TTUIManager.Instance.HideNotifications();
        TTManager.StartMatch(matchData.ObjectID, matchData.Leaderboard.ObjectID, matchData.ExtraParams);
      }
    });
  }
}
