/*
 * Shows one received gift, with the giver's name and photo and the quantity and item sent, and
 * redeems it on click. Redeeming passes the stored request's id to TTRequestManager.RedeemRequest.
 * On success it refreshes notifications and hands the item to TTManager.ReceiveItem; on failure it
 * shows an error modal.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTUIRequestReceive : MonoBehaviour {
  private TTRequest requestData;

  private UILabel   lblName;
  private UILabel   lblDesc;
  private UITexture imgPhoto;
  private UIButton  btnRedeem;

  private void Awake () {
    lblName  = (UILabel)transform.Find("LblName").GetComponent<UILabel>();
    lblDesc  = (UILabel)transform.Find("LblDesc").GetComponent<UILabel>();
    imgPhoto = (UITexture)transform.Find("ImgPhoto").GetComponent<UITexture>();
    btnRedeem  = (UIButton)transform.Find("BtnRedeem").GetComponent<UIButton>();
  }

  public void Init(TTRequest request) {
    requestData = request;

    btnRedeem.onClick.Add(new EventDelegate(OnRedeemClick));

    lblName.text   = request.Giver.Name;
    // For a request of 3 of an item named Coin this reads "Just sent 3 Coin to you!".
    lblDesc.text   = "Just sent " + request.Quantity + " " + request.Item.Name + " to you!";
    if (request.Giver.PhotoURL != string.Empty) {
      imgPhoto.gameObject.AddComponent<DownloadTexture>().url = request.Giver.PhotoURL;
    }
  }

  private void OnRedeemClick () {
    TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowLoading();
    TTRequestManager.RedeemRequest(requestData.ObjectID, (bool result) => {
        TTSingletonMonoBehaviour<TTUIManager>.Instance.HideLoading();
        // A failed redeem returns before ReceiveItem, so the player gets the quantity only after
        // RedeemRequest reports success.
        if (result == false) {
          Dictionary<string, object> body = new Dictionary<string, object>();
          body.Add("title", "Error");
          body.Add("description", "There is an error in redeeming " + requestData.Item.Name + " from " + requestData.Giver.Name + ", please try again later.");
          TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowModal(TTModalType.ok, body);
          return;
        }

        // Notifications are refreshed first, and then the stored item and quantity are granted.
        TTSingletonMonoBehaviour<TTUIManager>.Instance.RefreshNotifications();
        TTManager.ReceiveItem(requestData.Item, requestData.Quantity);
      });
  }
}
