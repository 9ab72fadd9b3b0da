/*
 * Fills one friend row with the friend's name and photo. Clicking its button sends that friend a
 * Facebook invite asking for the item, and once the invite callback fires it records a request
 * through TTRequestManager. Init relies on the child widgets that Awake finds by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTUIRequestItem : MonoBehaviour {
  private TTFriend   friendData;
  private TTInventory itemData;
  private int        quantityData;

  private UILabel    lblName;
  private UITexture  imgPhoto;
  private UIButton   btnRequest;

  private void Awake () {
    lblName    = (UILabel)transform.Find("LblName").GetComponent<UILabel>();
    imgPhoto   = (UITexture)transform.Find("ImgPhoto").GetComponent<UITexture>();
    btnRequest = (UIButton)transform.Find("BtnRequest").GetComponent<UIButton>();
  }

  public void Init (TTFriend friend, TTInventory item, int quantity) {
    friendData   = friend;
    itemData     = item;
    quantityData = quantity;

    // Each call appends a further click delegate rather than replacing one, so Init is meant to
    // run once per row.
    btnRequest.onClick.Add(new EventDelegate(OnRequestClick));

    lblName.text = friendData.Name;
    // With an empty PhotoURL the photo widget keeps its prefab texture; otherwise an added
    // DownloadTexture component loads the image.
    if (friendData.PhotoURL != string.Empty) {
      imgPhoto.gameObject.AddComponent<DownloadTexture>().url = friendData.PhotoURL;
    }
  }

  private void OnRequestClick () {
    TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowLoading();
    // The invite callback's result flag is not read, so the request is created whenever the
    // callback fires.
    TTFBSocial.Invite(friendData.GetSocialNetworkData(TTLoginType.Facebook).UserID, "Help me! Can you spare " + quantityData + " " + itemData.Name + "?", (bool result) => {
        TTRequestManager.CreateRequest(itemData.ObjectID, quantityData, TTLoginManager.User.ObjectID, friendData.ObjectID, (TTRequest request) => {
            TTSingletonMonoBehaviour<TTUIManager>.Instance.HideLoading();
            // A null request means creation failed: the loading overlay is already hidden, and an
            // OK modal names the item.
            if (request == null) {
              Dictionary<string, object> body = new Dictionary<string, object>();
              body.Add("title", "Error");
              body.Add("description", "There is an error in requesting " + itemData.Name + ", please try again later.");
              TTSingletonMonoBehaviour<TTUIManager>.Instance.ShowModal(TTModalType.ok, body);
            }
          });
      });
  }
}
