using UnityEngine;
using System.Collections.Generic;

public class TTUIRequestAsk : MonoBehaviour {
  private TTRequest requestData;

  private UILabel   lblName;
  private UILabel   lblDesc;
  private UITexture imgPhoto;
  private UIButton  btnAccept;
  private UIButton  btnDeny;

  private void Awake () {
    lblName   = (UILabel)transform.Find("LblName").GetComponent<UILabel>();
    lblDesc   = (UILabel)transform.Find("LblDesc").GetComponent<UILabel>();
    imgPhoto  = (UITexture)transform.Find("ImgPhoto").GetComponent<UITexture>();
    btnAccept = (UIButton)transform.Find("BtnAccept").GetComponent<UIButton>();
    btnDeny   = (UIButton)transform.Find("BtnDeny").GetComponent<UIButton>();
  }

  public void Init(TTRequest request) {
    requestData = request;

    btnAccept.onClick.Add(new EventDelegate(OnAcceptClick));
    btnDeny.onClick.Add(new EventDelegate(OnDenyClick));

    lblName.text   = request.Sender.Name;
    lblDesc.text   = "Asks you for " + request.Quantity + " " + request.Item.Name + ".";
    if (request.Sender.PhotoURL != string.Empty) {
      imgPhoto.gameObject.AddComponent<DownloadTexture>().url = request.Sender.PhotoURL;
    }
  }

  private void OnAcceptClick () {
    TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowLoading();
    TTRequestManager.AcceptRequest(requestData.ObjectID, (bool result) => {
        AfterAnswer(result, "sending " + requestData.Item.Name + " to ");
      });
  }

  private void OnDenyClick () {
    TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowLoading();
    TTRequestManager.DenyRequest(requestData.ObjectID, (bool result) => {
        AfterAnswer(result, "answering the request of ");
      });
  }

  private void AfterAnswer (bool result, string action) {
    TTSingletonMonoBehaviour<TTUIManager>.Instance.HideLoading();
    if (result == false) {
      Dictionary<string, object> body = new Dictionary<string, object>();
      body.Add("title", "Error");
      body.Add("description", "There is an error in " + action + requestData.Sender.Name + ", please try again later.");
      TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowModal(TTModalType.ok, body);
      return;
    }

    TTSingletonMonoBehaviour<TTUIManager>.Instance.RefreshNotifications();
  }
}
