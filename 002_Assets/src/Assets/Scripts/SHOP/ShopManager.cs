/*
 * Handles input on the shop screen. A tap on an item tile looks up its ShopItem from the tile's
 * parent name and opens the confirmation box. The item is stored in static fields before the box
 * is activated, so ShopConfirmationManager's OnEnable can read it. Taps are blocked from the start
 * of a drag until 0.1 s after it ends. Back and Escape return to the previous scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopManager : MonoBehaviour 
{
    public static ShopItem selectedPowerUp;

    public GameObject confirmationBox;

    public static string selectedItemKey;

    public tk2dCamera mainCam;

    public tk2dUIItem btnBack;

    private bool isOnTap;

    void Start()
    {
        isOnTap = false;
    }

    void OnEnable()
    {
        btnBack.OnUp += GoToMain;
        Gesture.onShortTapE += TapHandlerE;
        Gesture.onDraggingStartE += DisableTap;
        Gesture.onDraggingEndE += EnableTap;
        Gesture.onLongTapE += LongTapHandler;
    }

    void OnDisable()
    {
        btnBack.OnUp -= GoToMain;
        Gesture.onShortTapE -= TapHandlerE;
        Gesture.onDraggingStartE -= DisableTap;
        Gesture.onDraggingEndE -= EnableTap;
        Gesture.onLongTapE -= LongTapHandler;
    }

    void EnableTap(DragInfo info)
    {
        StartCoroutine(WaitEnableTap());
    }

    void DisableTap(DragInfo info)
    {
        isOnTap = true;
    }

    IEnumerator WaitEnableTap()
    {
        yield return new WaitForSeconds(0.1f);
        isOnTap = false;
    }

    void LongTapHandler(Tap info)
    {
        TapHandlerE(info.pos);
    }

    void GoToMain()
    {
        SceneManager.Instance.TransferToLastScene();
    }

    void TapHandlerE(Vector2 ScreenFingerPos)
    {
        if (!isOnTap)
        {
            Vector2 fingerPos = (Vector2)mainCam.ScreenCamera.ScreenToWorldPoint(ScreenFingerPos);

            Collider2D[] cols = Util.Instance.GetColliderOnFinger(fingerPos);

            foreach (Collider2D col in cols)
            {
                // A collider tagged Collider ends the loop, so later colliders are not handled.
                if (col.gameObject.tag == "Collider")
                {
                    print("HIT COLLIDER");
                    break;
                }

                GameObject parentObject = col.transform.parent.gameObject;

                selectedItemKey = col.transform.parent.name;
                // The parent name must be a key in shopItemData, or the indexer throws
                // KeyNotFoundException.
                selectedPowerUp = ShopData.Instance.shopItemData[selectedItemKey];
                

                // Same as !isBought || !isPermanent. A bought permanent item opens nothing, while
                // a non-permanent item can be bought again.
                if (!selectedPowerUp.isBought || (selectedPowerUp.isBought && !selectedPowerUp.isPermanent))
                {
                    confirmationBox.SetActive(true);
                }
            }
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape closes an open confirmation box first, and leaves the shop only when no box
            // is open.
            if (confirmationBox.activeSelf)
            {
                confirmationBox.SetActive(false);
            }
            else
            {
                SceneManager.Instance.TransferToLastScene();
            }
        }
    }
}
