/*
 * Purchase confirmation popup for the item chosen in ShopManager. Each time it is enabled, it
 * reads ShopManager.selectedPowerUp, shows the item's name and price, and hooks the buttons and
 * Unibiller.onPurchaseComplete. Buy starts a store purchase for the billing item at the same order
 * index, or fades in a notice when billing is not ready. When a purchase completes, the event for
 * the item's key is raised, bundle checks may raise package events, and the popup closes.
 */
using UnityEngine;
using System;
using System.Collections;

public class ShopConfirmationManager : MonoBehaviour 
{
    /// <summary>
    /// Copy of ShopManager.selectedPowerUp taken on enable. BuyItem and Unibilling read this copy,
    /// not the static field.
    /// </summary>
    private ShopItem selectedPowerUp;

    public tk2dUIItem btnBuy;
    public tk2dUIItem btnCancel;

    public tk2dTextMesh txtPrice;
    public tk2dTextMesh txtItemName;

    public GameObject cannotPurchaseConfirmation;
    public GameObject cannotPurchaseConfirmationText;
    
    string localPrice;

    void OnEnable()
    {
        InitSelectedItem();

        cannotPurchaseConfirmation.SetActive(false);

        btnBuy.OnUp += Unibilling;
        btnCancel.OnUp += CancelBuyItem;
        Unibiller.onPurchaseComplete += BuyItem;
    }

    void OnDisable()
    {
        btnBuy.OnUp -= Unibilling;
        btnCancel.OnUp -= CancelBuyItem;
        Unibiller.onPurchaseComplete -= BuyItem;
    }

    void InitSelectedItem()
    {
        ShopItem item = ShopManager.selectedPowerUp;

        // The item's order must be a valid index into UnibillController.items. The localized store
        // price is shown only when billing is ready and the price is not null; otherwise the
        // item's own priceInString is used.
        localPrice = UnibillController.items[item.order].localizedPriceString;
        if((UnibillController.buyState == UnibillState.ready) && (localPrice != null))
        {
            txtPrice.text = localPrice;
        }
        else
        {
            txtPrice.text = item.priceInString;
        }

        txtItemName.text = item.name;

        selectedPowerUp = item;

        
    }

    /// <summary>
    /// The branch is chosen by selectedPowerUp.key, not by the purchased item's Id, which is only
    /// logged. A key that matches no branch raises no buy event, but the popup still closes.
    /// </summary>
    void BuyItem(PurchasableItem item)
    {
        Debug.Log("User is trying to buy item id " + item.Id + " with actual name " + item.name);
        
        if (selectedPowerUp.key.Equals("KnT_Shop_BestDeal"))
        {
            ShopEventsManager.OnBuyBestDeal();
        }
        else
        {
            if (selectedPowerUp.key.Equals("KnT_Shop_DoublePoints"))
            {
                // After each of the three power-ups, the package check runs before the best-deal
                // check.
                ShopEventsManager.OnBuyDoublePoint();
                CheckPowerUpPackage();
                CheckBestDealPackage();
            }
            else if (selectedPowerUp.key.Equals("KnT_Shop_FasterHeartRegen"))
            {
                ShopEventsManager.OnBuyFasterHeartRegen();
                CheckPowerUpPackage();
                CheckBestDealPackage();
            }
            else if (selectedPowerUp.key.Equals("KnT_Shop_LongerFeverTime"))
            {
                ShopEventsManager.OnBuyLongerFeverTime();
                CheckPowerUpPackage();
                CheckBestDealPackage();
            }
            else if (selectedPowerUp.key.Equals("KnT_Shop_SpecialLevel"))
            {
                ShopEventsManager.OnBuySpecialLevel();
                CheckBestDealPackage();
            }
            else if (selectedPowerUp.key.Equals("KnT_Shop_InstantHeart"))
            {
                // Instant heart and extra hint run no bundle checks.
                ShopEventsManager.OnBuyInstantHeart();
            }
            else if (selectedPowerUp.key.Equals("KnT_Shop_ExtraHint"))
            {
                ShopEventsManager.OnBuyExtraHint();
            }
            else if (selectedPowerUp.key.Equals("KnT_Shop_PowerUpPackage"))
            {
                ShopEventsManager.OnBuyPowerupPackage();
                CheckBestDealPackage();
            }
        }

        UIEventsManager.OnClosePopUp();
    }

    /// <summary>
    /// Raises the package event when DoublePoints, FasterHeartRegen and LongerFeverTime are all
    /// marked bought and the package is not. All four keys must exist in shopItemData.
    /// </summary>
    void CheckPowerUpPackage()
    {
        if (ShopData.Instance.shopItemData["KnT_Shop_DoublePoints"].isBought &&
            ShopData.Instance.shopItemData["KnT_Shop_FasterHeartRegen"].isBought &&
            ShopData.Instance.shopItemData["KnT_Shop_LongerFeverTime"].isBought &&
            !ShopData.Instance.shopItemData["KnT_Shop_PowerUpPackage"].isBought)
        {
            ShopEventsManager.OnBuyPowerupPackage();
        }
    }

    /// <summary>
    /// Needs both the package and the special level marked bought. The best deal's own isBought
    /// flag is not tested.
    /// </summary>
    void CheckBestDealPackage()
    {
        if (ShopData.Instance.shopItemData["KnT_Shop_PowerUpPackage"].isBought &&
            ShopData.Instance.shopItemData["KnT_Shop_SpecialLevel"].isBought)
        {
            ShopEventsManager.OnBuyBestDeal();
        }
    }

    void CancelBuyItem()
    {
        UIEventsManager.OnClosePopUp();
    }

    void Unibilling()
    {
        // The result arrives later through onPurchaseComplete, which BuyItem receives only while
        // this popup is enabled.
        if (UnibillController.buyState == UnibillState.ready)
        {
			print("SHOP ITEM ORDER = " + selectedPowerUp.order);
			
			Unibiller.initiatePurchase(UnibillController.items[selectedPowerUp.order]);
        }
        else
        {
            Debug.Log("Unibill state is not ready");
            StartCoroutine(PurchaseUnavailable());
        }
    }

    IEnumerator PurchaseUnavailable()
    {
        // Same timing as the no-video notice: alpha starts at 0, the notice fades in over 1 s, is
        // fully shown until 2 s, fades out until 3 s, and is then hidden.
        cannotPurchaseConfirmation.SetActive(true);


        Color noAlpha = new Color(1f, 1f, 1f, 0f);
        cannotPurchaseConfirmation.GetComponent<tk2dSprite>().color = noAlpha;

        StartCoroutine(FadeErrorConfirmationTo(1f, 1f));

        yield return new WaitForSeconds(2f);

        StartCoroutine(FadeErrorConfirmationTo(0f, 1f));

        yield return new WaitForSeconds(1f);
        cannotPurchaseConfirmation.SetActive(false);
    }

    /// <summary>
    /// Fades from the sprite's current alpha to aValue over about aTime seconds. The text mesh
    /// takes the same colour each frame.
    /// </summary>
    IEnumerator FadeErrorConfirmationTo(float aValue, float aTime)
    {
        float alpha = cannotPurchaseConfirmation.GetComponent<tk2dSprite>().color.a;

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
            cannotPurchaseConfirmation.GetComponent<tk2dSprite>().color = newColor;
            cannotPurchaseConfirmationText.GetComponent<tk2dTextMesh>().color = newColor;
            yield return null;
        }
    }
}
