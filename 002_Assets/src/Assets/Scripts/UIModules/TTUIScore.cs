/*
 * Shows one leaderboard row: user name, the score formatted with N0 (12345 shows as 12,345 in
 * en-US), and the photo when a URL is present.
 */
using UnityEngine;

public class TTUIScore : MonoBehaviour
{
  TTScore scoreData;
  UILabel lblName;
  UILabel lblScore;
  UITexture imgPhoto;

  void Awake()
  {
    lblName = transform.Find("LblName").GetComponent<UILabel>();
    lblScore = transform.Find("LblScore").GetComponent<UILabel>();
    imgPhoto = transform.Find("ImgPhoto").GetComponent<UITexture>();
  }

  public void Init(TTScore score)
  {
    scoreData = score;

    lblName.text = scoreData.User.Name;
    lblScore.text = scoreData.Score.ToString("N0");

    if(scoreData.User.PhotoURL != string.Empty)
    {
      imgPhoto.gameObject.AddComponent<DownloadTexture>().url = scoreData.User.PhotoURL;
    }
  }
}
