using UnityEngine;
using System.Collections.Generic;

public class TTUINotificationResult : MonoBehaviour
{
  TTMatch matchData;
  UILabel lblName;
  UILabel lblLevel;
  UILabel lblResult;
  UITexture imgPhoto;
  UIButton btnDismiss;

  void Awake()
  {
    lblName = transform.Find("LblName").GetComponent<UILabel>();
    lblLevel = transform.Find("LblLevel").GetComponent<UILabel>();
    lblResult = transform.Find("LblResult").GetComponent<UILabel>();
    imgPhoto = transform.Find("ImgPhoto").GetComponent<UITexture>();
    btnDismiss = transform.Find("BtnDismiss").GetComponent<UIButton>();
  }

  public void Init(TTMatch match, Color color)
  {
    matchData = match;

    btnDismiss.onClick.Add(new EventDelegate(OnDismissClick));

    lblName.text = matchData.Defender.Name;
    lblLevel.text = matchData.Leaderboard.Name;
    // NGUI colours label text with an [RRGGBB] tag
    lblResult.text = "[" + ((int)(color.r * 255)).ToString("X2") + ((int)(color.g * 255)).ToString("X2") + ((int)(color.b * 255)).ToString("X2") + "]"
      + matchData.AttackerScore.ToString("N0") + " - " + matchData.DefenderScore.ToString("N0") + "[-]";
    if(matchData.Defender.PhotoURL != string.Empty)
    {
      imgPhoto.gameObject.AddComponent<DownloadTexture>().url = matchData.Defender.PhotoURL;
    }
  }

  void OnDismissClick()
  {
    TTUIManager.Instance.ShowLoading();
    TTLeaderboardManager.DismissMatch(matchData.ObjectID, (result) => {
      TTUIManager.Instance.HideLoading();
      if(!result)
      {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("title", "Error");
        parameters.Add("description", "There is an error in dismissing the match, please try again later.");
        TTUIManager.Instance.ShowModal(TTModalType.ok, parameters);
        return;
      }
      TTUIManager.Instance.RefreshNotifications();
    });
  }
}
