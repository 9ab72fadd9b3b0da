/*
 * Builds the shop catalogue and keeps track of which items have been bought, saving each item's
 * bought flag in ES2 under that item's key. Start calls LoadData, which constructs every ShopItem
 * (each constructor reads its flag or saves a new false one). It then fills an ordered key list
 * and a key-to-item dictionary. While enabled, purchase events mark the matching item as bought,
 * and bundle purchases also mark the items they contain. The purchase handlers index the
 * dictionary, so LoadData must have run before any purchase event arrives.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopData : MonoBehaviour {
	
	//This is a singleton
	private static ShopData _instance = null;
	
	//Items List
	public Dictionary<string, ShopItem> shopItemData;
	/// <summary>
	/// Keys in the order they are added in LoadData; this list is kept apart from each item's order
	/// field.
	/// </summary>
	public List<string> shopItemList;
	
	/// <summary>
	/// These fields hold the items so the purchase handlers can read each item's key.
	/// </summary>
	ShopItem doublePoint;
	ShopItem fasterHeartRegen;
	ShopItem longerFeverTime;
	ShopItem specialLevel;
	ShopItem instantHeart;
	ShopItem extraHint;
	ShopItem bestDeal;
	ShopItem powerUpPackage;
	
	// Use this for initialization
	void Start ()
	{
		LoadData();
	}
	
	//Note: Subscription is done OnEnable not OnAwake
    void OnEnable()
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
	
	//Note: Un-subscription is done OnDisable not OnAwake
	void OnDisable()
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
	
	public static ShopData Instance {
		get {
            if (!_instance)
			{
                // check if an ShopData is already available in the scene graph
                _instance = FindObjectOfType(typeof(ShopData)) as ShopData;
				
                // nope, create a new one
                if (!_instance)
				{
                    // Unlike GameData, loading happens in Start, which Unity runs on a later
                    // frame; the component created here has no shop data yet when the getter
                    // returns.
                    GameObject obj = new GameObject
					{
						name = "ShopData"
					};
                    _instance = obj.AddComponent<ShopData>();
					
                    // mark this as "don't destroy on load"
					DontDestroyOnLoad(_instance);
                }
            }
			
			return _instance;
        }
    }
	
	public void LoadData()
	{
		print ("Load shop data");
		
		// The arguments are the permanent flag, the key (also used as its storage key), the sprite
		// name and the order index. The constructor reads from storage at once.
		doublePoint = new ShopItem(true, "KnT_Shop_DoublePoints", "Shop-Item-Tempura", 6);
		doublePoint.description = "Multiply the score by 2x, get the high score easier!";
		doublePoint.name = "Double Score";
		doublePoint.priceInString = "$ 0.99";

		fasterHeartRegen = new ShopItem(true, "KnT_Shop_FasterHeartRegen", "Shop-Item-Sashimi", 5);
		fasterHeartRegen.description = "Cut the Heart waiting period from 15 minutes to 5 minutes.";
		fasterHeartRegen.name = "Faster Regen";
        fasterHeartRegen.priceInString = "$ 0.99";

		longerFeverTime = new ShopItem(true, "KnT_Shop_LongerFeverTime", "Shop-Item-Onigiri", 7);
		longerFeverTime.description = "Increase the Bonus Fever time from 15 seconds to 60 seconds.";
		longerFeverTime.name = "Fever Time";
		longerFeverTime.priceInString = "$ 0.99";

		specialLevel = new ShopItem(true, "KnT_Shop_SpecialLevel", "ramen", 1);
		specialLevel.description = "Unlock 10 new levels & win a grand prize to Japan!";
		specialLevel.name = "Special Pack";
        specialLevel.priceInString = "$ 1.99";

		// Instant hearts and extra hints are created as non-permanent; buying them still sets and
		// saves isBought to true.
		instantHeart = new ShopItem(false, "KnT_Shop_InstantHeart", "pancake", 3);
		instantHeart.description = "Tired of waiting? Fill 5 hearts instantly.";
		instantHeart.name = "Extra Heart";
        instantHeart.priceInString = "$ 0.99";

		extraHint = new ShopItem(false, "KnT_Shop_ExtraHint", "wasabi", 4);
		extraHint.description = "Need help? Use extra 5 hints to help you on your journey.";
		extraHint.name = "Extra Hint";
        extraHint.priceInString = "$ 0.99";

		bestDeal = new ShopItem(true, "KnT_Shop_BestDeal", "iconPack", 0);
		bestDeal.description = "Get both 10 new levels and unlock all the in-game power ups!";
		bestDeal.name = "Best Deal";
        bestDeal.priceInString = "$ 2.99";

		powerUpPackage = new ShopItem(true, "KnT_Shop_PowerUpPackage", "iconSet", 2);
		powerUpPackage.description = "Get all the power ups! Faster Regen, Double Score, Fever Time.";
		powerUpPackage.name = "Power Up Package";
        powerUpPackage.priceInString = "$ 1.99";
		
		// Both collections are created fresh, so calling LoadData again replaces them.
		// Dictionary.Add throws on a repeated key, so the eight keys must stay distinct.
		shopItemList = new List<string>();
		
		shopItemData = new Dictionary<string, ShopItem>();
		
		shopItemList.Add(bestDeal.key);
		shopItemList.Add(specialLevel.key);
		shopItemList.Add(powerUpPackage.key);
		shopItemList.Add(instantHeart.key);
        shopItemList.Add(extraHint.key);
		
		shopItemList.Add(doublePoint.key);
        shopItemList.Add(fasterHeartRegen.key);
		shopItemList.Add(longerFeverTime.key);
		
		shopItemData.Add(doublePoint.key,doublePoint);
        shopItemData.Add(fasterHeartRegen.key,fasterHeartRegen);
		shopItemData.Add(longerFeverTime.key,longerFeverTime);
		shopItemData.Add(specialLevel.key,specialLevel);
		shopItemData.Add(instantHeart.key,instantHeart);
        shopItemData.Add(extraHint.key,extraHint);
		shopItemData.Add(bestDeal.key,bestDeal);
		shopItemData.Add(powerUpPackage.key,powerUpPackage);
	}

	void ClearShopData()
	{
		// Sets every item's flag back to false and deletes each stored key.
		foreach (KeyValuePair<string, ShopItem> entry in shopItemData) {
			entry.Value.ClearData();
		}
	}
	
	void BuyBestDeal()
	{
		// Marks the bundle itself, then the special level and the power-up package, which in turn
		// marks its three upgrades, so one event marks six items as bought.
		shopItemData[bestDeal.key].BuyItem();
		BuySpecialLevel();
		BuyPowerUpPackage();
	}
	
	void BuyDoublePoint()
	{
		shopItemData[doublePoint.key].BuyItem();
	}
	
	void BuyFasterHeartRegen()
	{
		shopItemData[fasterHeartRegen.key].BuyItem();
	}
	
	void BuyLongerFeverTime()
	{
		shopItemData[longerFeverTime.key].BuyItem();
	}
	
	void BuySpecialLevel()
	{
		shopItemData[specialLevel.key].BuyItem();
	}
	
	void BuyInstantHeart()
	{
		shopItemData[instantHeart.key].BuyItem();
	}
	
	void BuyExtraHint()
	{
		shopItemData[extraHint.key].BuyItem();
	}
	
	void BuyPowerUpPackage()
	{
		// Marks the package and then each of the three upgrades it contains.
		shopItemData[powerUpPackage.key].BuyItem();
		BuyFasterHeartRegen();
		BuyDoublePoint();
		BuyLongerFeverTime();
	}
}

/// <summary>
/// Plain data for one shop entry: display text plus a bought flag kept in step with ES2.
/// </summary>
public class ShopItem{

	public string key;
	public string spriteName;
	public int order;
	
	public string priceInString;
	public string name;
	public string description;
	
	public bool isBought;
	public bool isPermanent;
	
	string itemBoughtKey;
		
	
	public ShopItem(bool isPermanent, string key, string spriteName, int order)
	{
		this.isPermanent = isPermanent;
		
		this.key = key;
		this.spriteName = spriteName; 
		this.order = order;
		
		// The item key itself is the storage key, so two items with the same key would share one
		// stored flag.
		itemBoughtKey = this.key;
		
		// The first time an item is constructed, its flag is saved as false; after that the stored
		// value wins.
		if(ES2.Exists(itemBoughtKey))
		{
			isBought = ES2.Load<bool>(itemBoughtKey);
		}else{
			isBought = false;
			ES2.Save(isBought, itemBoughtKey);
		}
	}
	
	/// <summary>
	/// Purchases only ever set the flag to true; only ClearData resets it.
	/// </summary>
	public void BuyItem(){
		this.isBought = true;				
		ES2.Save(isBought , itemBoughtKey);
	}
	
	/// <summary>
	/// Deleting the key means the next construction saves a new false flag.
	/// </summary>
	public void ClearData()
	{
		this.isBought = false;
		ES2.Delete(itemBoughtKey);
	}
}
