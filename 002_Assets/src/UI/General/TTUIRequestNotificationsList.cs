/*
 * Builds a vertical list of request notification rows under this object, each row created from one
 * of three prefabs and initialized with its request data. Rows are stacked downward by a fixed
 * spacing and tracked so they can all be destroyed later. Awake must run before any add or clear
 * call, because it creates the tracking list and looks up the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class TTUIRequestNotificationsList : MonoBehaviour
{
    /// <summary>
    /// Vertical distance between row tops in local units.
    /// </summary>
    private const float NOTIFICATION_HEIGHT = 70;

    public GameObject prefabRequestItem;
    public GameObject prefabRequestAsk;
    public GameObject prefabRequestReceive;

    private UIScrollView scrollView;
    private List<GameObject> requestsList;

    void Awake()
    {
        requestsList = new List<GameObject>();

        scrollView = GetComponent<UIScrollView> ();
    }

    public void ClearList()
    {
        foreach(GameObject o in requestsList)
        {
            Destroy(o);
        }
        
        // Emptying the list makes the count zero, so the next row added starts at the top again.
        requestsList.Clear();

        scrollView.ResetPosition();
    }
    
    public void AddRequest(TTFriend friend, TTInventory item, int quantity)
    {
        GameObject requestItem = Instantiate(prefabRequestItem) as GameObject;
        
        // Parenting comes before localPosition so the position is relative to the list.
        requestItem.transform.parent = transform;
        // Uses the count before this row is added: rows land at y = 125, 55, -15, and so on.
        requestItem.transform.localPosition = new Vector3(0, 125 - requestsList.Count * NOTIFICATION_HEIGHT, 0);
        requestItem.transform.localScale = new Vector3(1f, 1f, 1f);

        requestItem.GetComponent<TTUIRequestItem>().Init(friend, item, quantity);
        
        requestsList.Add(requestItem);

        scrollView.ResetPosition();
    }

    public void AddRequestAsk(TTRequest request)
    {
        GameObject requestItem = Instantiate(prefabRequestAsk) as GameObject;
        
        requestItem.transform.parent = transform;
        requestItem.transform.localPosition = new Vector3(0, 125 - requestsList.Count * NOTIFICATION_HEIGHT, 0);
        requestItem.transform.localScale = new Vector3(1f, 1f, 1f);

        requestItem.GetComponent<TTUIRequestAsk>().Init(request);
        
        requestsList.Add(requestItem);

        scrollView.ResetPosition();
    }

    public void AddRequestReceive(TTRequest request)
    {
        GameObject requestItem = Instantiate(prefabRequestReceive) as GameObject;
        
        requestItem.transform.parent = transform;
        requestItem.transform.localPosition = new Vector3(0, 125 - requestsList.Count * NOTIFICATION_HEIGHT, 0);
        requestItem.transform.localScale = new Vector3(1f, 1f, 1f);

        requestItem.GetComponent<TTUIRequestReceive>().Init(request);
        
        requestsList.Add(requestItem);

        scrollView.ResetPosition();
    }
}
