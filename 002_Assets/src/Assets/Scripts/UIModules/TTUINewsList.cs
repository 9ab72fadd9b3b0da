/*
 * Builds a vertical list of notification and request rows inside a UIScrollView. Each Add method
 * instantiates one of five prefabs and parents it here. It then places the row below the previous
 * ones, initializes its component with the match or request, records it and resets the scroll.
 * ClearList destroys the recorded rows. The list count is the only layout state, so row positions
 * follow call order.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTUINewsList : MonoBehaviour
{
  public GameObject prefabNotificationAsk;
  public GameObject prefabNotificationContinue;
  public GameObject prefabNotificationResult;
  public GameObject prefabRequestAsk;
  public GameObject prefabRequestReceive;

  /// <summary>
  /// Row spacing in local units; with the first row at y = 125, rows fall at 125, 55, -15 and so
  /// on.
  /// </summary>
  const float NOTIFICATION_HEIGHT = 70;

  UIScrollView scrollView;
  List<GameObject> notificationsList;

  void Awake()
  {
    // Tracks the instantiated rows; its Count is the index of the next row.
    notificationsList = new List<GameObject>();
    scrollView = GetComponent<UIScrollView>();
  }

  public void ClearList()
  {
    foreach(GameObject match in notificationsList)
    {
      Destroy(match);
    }
    // Emptying the list puts the next added row back at the top position.
    notificationsList.Clear();

    // Called after every change so the scroll view recomputes its bounds and position.
    scrollView.ResetPosition();
  }

  public void AddNotificationAsk(TTMatch match)
  {
    GameObject instance = Instantiate(prefabNotificationAsk) as GameObject;
    // Parented first so the position and scale set next are relative to this list; scale is forced
    // to 1 because assigning parent keeps world scale.
    instance.transform.parent = transform;
    // The Y value comes from the count before Add, e.g. with three rows present y = 125 - 3 * 70 =
    // -85.
    instance.transform.localPosition = new Vector3(0, 125 - notificationsList.Count * NOTIFICATION_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    // The prefab must carry TTUINotificationAsk, or GetComponent returns null and Init throws.
    instance.GetComponent<TTUINotificationAsk>().Init(match);

    // Recorded after positioning, so the count used above was this row's index.
    notificationsList.Add(instance);

    scrollView.ResetPosition();
  }

  public void AddNotificationContinue(TTMatch match)
  {
    GameObject instance = Instantiate(prefabNotificationContinue) as GameObject;
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - notificationsList.Count * NOTIFICATION_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    instance.GetComponent<TTUINotificationContinue>().Init(match);

    notificationsList.Add(instance);

    scrollView.ResetPosition();
  }

  public void AddNotificationResult(TTMatch match, Color color)
  {
    GameObject instance = Instantiate(prefabNotificationResult) as GameObject;
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - notificationsList.Count * NOTIFICATION_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    // The color is passed straight through to the result row's Init.
    instance.GetComponent<TTUINotificationResult>().Init(match, color);

    notificationsList.Add(instance);

    scrollView.ResetPosition();
  }

  public void AddRequestAsk(TTRequest request)
  {
    GameObject instance = Instantiate(prefabRequestAsk) as GameObject;
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - notificationsList.Count * NOTIFICATION_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    instance.GetComponent<TTUIRequestAsk>().Init(request);

    notificationsList.Add(instance);

    scrollView.ResetPosition();
  }

  public void AddRequestReceive(TTRequest request)
  {
    GameObject instance = Instantiate(prefabRequestReceive) as GameObject;
    instance.transform.parent = transform;
    instance.transform.localPosition = new Vector3(0, 125 - notificationsList.Count * NOTIFICATION_HEIGHT, 0);
    instance.transform.localScale = new Vector3(1, 1, 1);
    instance.GetComponent<TTUIRequestReceive>().Init(request);

    notificationsList.Add(instance);

    scrollView.ResetPosition();
  }
}
