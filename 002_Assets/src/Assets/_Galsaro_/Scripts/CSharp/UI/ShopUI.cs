/*
 * Builds the shop list from ShopData when the object starts, and marks rows as bought when shop
 * purchase events fire. Start clones the contentLayoutI template once per key in
 * ShopData.Instance.shopItemList. CustomizeListObject fills each clone's sprite, name, description
 * and price, and each clone is stored in shopItemList under its item key. Buy handlers pass item
 * keys to UpdateItemBoughtUI, which finds the row in that dictionary, so purchase events are only
 * handled after Start has filled it. Bundle handlers call the handlers of the items they contain.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShopUI : MonoBehaviour
{
	public tk2dUIItem item;
	public tk2dUILayout contentLayoutI;
    public GameObject contentI;

    public GameObject ribbonIcon;

    private string localPrice;
    /// <summary>
    /// Gap between neighbouring rows along x. The row at index 2 is moved 6 units from the
    /// template.
    /// </summary>
    private readonly Vector3 distance = new Vector3(3, 0, 0);
    /// <summary>
    /// Local position of the ribbon icon inside a row.
    /// </summary>
    private readonly Vector3 ribbonPos = new Vector3(2, -2.2f, -1);
    /// <summary>
    /// Maps an item key to its instantiated row. InitItemPlacement fills it and UpdateItemBoughtUI
    /// reads it.
    /// </summary>
    private Dictionary<string, GameObject> shopItemList;

    private void Start()
    {
        item.gameObject.SetActive(true);
        InitItemPlacement();
    }

    private void OnEnable ()
    {
        ShopEventsManager.buy_BestDealE += BuyBestDeal;
        ShopEventsManager.buy_DoublePointE += BuyDoublePoint;
        ShopEventsManager.buy_ExtraHintE += BuyExtraHint;
        ShopEventsManager.buy_FasterHeartRegenE += BuyFasterHeartRegen;
        ShopEventsManager.buy_InstantHeartE += BuyInstantHeart;
        ShopEventsManager.buy_LongerFeverTimeE += BuyLongerFeverTime;
        ShopEventsManager.buy_PowerUpPackageE += BuyPowerUpPackage;
        ShopEventsManager.buy_SpecialLevelE += BuySpecialLevel;
    }

    private void OnDisable ()
    {
        ShopEventsManager.buy_BestDealE -= BuyBestDeal;
        ShopEventsManager.buy_DoublePointE -= BuyDoublePoint;
        ShopEventsManager.buy_ExtraHintE -= BuyExtraHint;
        ShopEventsManager.buy_FasterHeartRegenE -= BuyFasterHeartRegen;
        ShopEventsManager.buy_InstantHeartE -= BuyInstantHeart;
        ShopEventsManager.buy_LongerFeverTimeE -= BuyLongerFeverTime;
        ShopEventsManager.buy_PowerUpPackageE -= BuyPowerUpPackage;
        ShopEventsManager.buy_SpecialLevelE -= BuySpecialLevel;
    }

    /// <summary>
    /// Best deal updates its own row, then the special level and the whole power-up package. One
    /// event therefore reaches six rows: BestDeal, SpecialLevel, PowerUpPackage, FasterHeartRegen,
    /// DoublePoints and LongerFeverTime.
    /// </summary>
    private void BuyBestDeal()
    {
        UpdateItemBoughtUI("KnT_Shop_BestDeal");
        BuySpecialLevel();
        BuyPowerUpPackage();
    }

    private void BuyPowerUpPackage()
    {
        UpdateItemBoughtUI("KnT_Shop_PowerUpPackage");
        BuyFasterHeartRegen();
        BuyDoublePoint();
        BuyLongerFeverTime();
    }

    private void BuyDoublePoint()
    {
        UpdateItemBoughtUI("KnT_Shop_DoublePoints");
    }

    private void BuyFasterHeartRegen() 
    {
        UpdateItemBoughtUI("KnT_Shop_FasterHeartRegen");
    }

    private void BuyLongerFeverTime()
    {
        UpdateItemBoughtUI("KnT_Shop_LongerFeverTime");
    }

    private void BuySpecialLevel()
    {
        UpdateItemBoughtUI("KnT_Shop_SpecialLevel");
    }

    private void BuyInstantHeart()
    {
    }

	private void BuyExtraHint()
	{
        
	}

    private void InitItemPlacement()
    {
        // Copies the key list before the loop. The index i sets each row's offset.
        var allPowerUpKeyList = new List<string>(ShopData.Instance.shopItemList);

        shopItemList = new Dictionary<string, GameObject>();

        for (var i = 0; i < allPowerUpKeyList.Count; ++i)
        {
            var localPowerUpKey = allPowerUpKeyList[i];
            var localPowerUp = ShopData.Instance.shopItemData[localPowerUpKey];

            var newListItem = Instantiate(contentLayoutI) as tk2dUILayout;
            newListItem.transform.name = localPowerUp.key;
            newListItem.transform.parent = contentI.transform;
            // Each clone starts at the template's local position, then gets i * distance added in
            // world space. Rows land 0, 3, 6 and so on units along x from the template.
            newListItem.transform.localPosition = contentLayoutI.transform.localPosition;
            newListItem.transform.position += i * distance;
            // Dictionary.Add throws on a repeated key, so each localPowerUp.key may appear only
            // once in the list.
            shopItemList.Add(localPowerUp.key, newListItem.gameObject);

            CustomizeListObject(newListItem.transform, localPowerUp, i); 
        }

        // Detach and deactivate contentLayoutI.
        contentLayoutI.transform.parent = null;
        contentLayoutI.gameObject.SetActive(false);
    }

    private void CustomizeListObject(Transform contentRoot, ShopItem localPowerUp, int token)
    {
        // The search includes the root and matches parts by exact name. A part not found under its
        // expected name keeps whatever the template had.
        var transforms = contentRoot.GetComponentsInChildren<Transform>();

        foreach (Transform t in transforms)
        {
            if (t.name.Equals("ItemSprite"))
            {
                t.gameObject.GetComponent<tk2dSprite>().SetSprite(localPowerUp.spriteName);

                // At build time only items that are both bought and permanent are darkened and get
                // a ribbon. Bought consumables look the same as unbought ones.
                if (localPowerUp.isBought && localPowerUp.isPermanent)
                {
                    t.gameObject.GetComponent<tk2dSprite>().color = Config.darkenButton;

                    GameObject iconInstance = Instantiate(ribbonIcon) as GameObject;
                    iconInstance.transform.parent = contentRoot;
                    iconInstance.transform.localPosition = ribbonPos;
                }
            }
            else if (t.name.Equals("ItemName"))
            {
                t.gameObject.GetComponent<tk2dTextMesh>().text = localPowerUp.name;
            }
            else if (t.name.Equals("Description"))
            {
                t.gameObject.GetComponent<tk2dTextMesh>().text = localPowerUp.description;
            }
            else if (t.name.Equals("ItemPrice"))
            {
                // The price is found by localPowerUp.order in UnibillController.items. The store's
                // localized string is shown only when Unibill is ready and the string is non-null.
                // Otherwise the priceInString from ShopData is shown.
                localPrice = UnibillController.items[localPowerUp.order].localizedPriceString;
                if (UnibillController.buyState == UnibillState.ready && localPrice != null)
                {
                    t.gameObject.GetComponent<tk2dTextMesh>().text = localPrice;
                }
                else
                {
                    t.gameObject.GetComponent<tk2dTextMesh>().text = localPowerUp.priceInString;
                }
            }
        }
    }

    private void UpdateItemBoughtUI(string itemKey)
    {
        // Both lookups throw KeyNotFoundException when the key is missing from ShopData or from
        // the rows built in InitItemPlacement.
        var shopItem = ShopData.Instance.shopItemData[itemKey];
        var listItem = shopItemList[itemKey];
        var transforms = listItem.transform.GetComponentsInChildren<Transform>();

        // Rows of non-permanent items are left unchanged after a purchase.
        if (shopItem.isPermanent)
        {
            GameObject iconInstance = Instantiate(ribbonIcon) as GameObject;
            iconInstance.transform.parent = listItem.transform;
            iconInstance.transform.localPosition = ribbonPos;

            foreach (Transform t in transforms)
            {
                if (t.name.Equals("ItemSprite"))
                {
                    t.gameObject.GetComponent<tk2dSprite>().color = Config.darkenButton;
                    // Only the first ItemSprite found is darkened.
                    break;
                }
            }
        }
    }
}
