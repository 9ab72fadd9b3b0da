/*
 * Keeps a scrolling column of friend request rows. AddRequest instantiates the prefab as a child
 * of this object, stacks it under the earlier rows and sets it up from the friend, item and
 * quantity. ClearList destroys every row.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTUIFriendsList : MonoBehaviour {
  private const float SCORE_HEIGHT               = 70.0f;

  public GameObject prefabRequestItem;
  private UIScrollView scrollView;
  private List<GameObject> requestsList;

  private void Awake () {
    requestsList = new List<GameObject>();
    scrollView = GetComponent<UIScrollView>();
  }

  public void ClearList () {
    foreach (GameObject requestItem in requestsList) {
      Destroy(requestItem);
    }
    requestsList.Clear();
    scrollView.ResetPosition();
  }

  public void AddRequest (TTFriend friend, TTInventory item, int quantity) {
    GameObject requestItem = (GameObject)Instantiate(prefabRequestItem);
    requestItem.transform.parent        = transform;
    // Rows step down by SCORE_HEIGHT from y=125 by index, so the first lands at 125, the second at
    // 55 and the third at -15.
    requestItem.transform.localPosition = new Vector3(0, 125 - requestsList.Count*SCORE_HEIGHT, 0);
    requestItem.transform.localScale    = new Vector3(1, 1, 1);
    requestItem.GetComponent<TTUIRequestItem>().Init(friend, item, quantity);
    requestsList.Add(requestItem);
    scrollView.ResetPosition();
  }
}
