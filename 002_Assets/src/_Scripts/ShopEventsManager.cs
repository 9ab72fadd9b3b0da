/*
 * Static events for shop purchases and item selection. Each On method raises its event only when
 * at least one handler is subscribed, so it is safe to call when nothing listens. Because the
 * events are static, listeners must remove themselves, as TimeSystem does in OnDisable.
 */
using UnityEngine;

public class ShopEventsManager : MonoBehaviour {

	public delegate void Buy_DoublePoint();
	public static event Buy_DoublePoint buy_DoublePointE;	
	public static void OnBuyDoublePoint()
	{
		if(buy_DoublePointE != null)
		{
			buy_DoublePointE();
		}
	}
	
	public delegate void Buy_FasterHeartRegen();
	public static event Buy_FasterHeartRegen buy_FasterHeartRegenE;	
	public static void OnBuyFasterHeartRegen()
	{
		if(buy_FasterHeartRegenE != null)
		{
			buy_FasterHeartRegenE();
		}
	}

	public delegate void Buy_LongerFeverTime();
	public static event Buy_LongerFeverTime buy_LongerFeverTimeE;	
	public static void OnBuyLongerFeverTime()
	{
		if(buy_LongerFeverTimeE != null)
		{
			buy_LongerFeverTimeE();
		}
	}
	
	public delegate void Buy_SpecialLevel();
	public static event Buy_SpecialLevel buy_SpecialLevelE;	
	public static void OnBuySpecialLevel()
	{
		if(buy_SpecialLevelE != null)
		{
			buy_SpecialLevelE();
		}
	}



	public delegate void Buy_InstantHeart();
	public static event Buy_InstantHeart buy_InstantHeartE;	
	public static void OnBuyInstantHeart()
	{
		if(buy_InstantHeartE != null)
		{
			buy_InstantHeartE();
		}
	}

	public delegate void Buy_ExtraHint();
	public static event Buy_ExtraHint buy_ExtraHintE;	
	public static void OnBuyExtraHint()
	{
		if(buy_ExtraHintE != null)
		{
			buy_ExtraHintE();
		}
	}

	public delegate void Buy_BestDeal();
	public static event Buy_BestDeal buy_BestDealE;	
	public static void OnBuyBestDeal()
	{
		if(buy_BestDealE != null)
		{
			buy_BestDealE();
		}
	}

	public delegate void Buy_PowerUpPackage();
	public static event Buy_PowerUpPackage buy_PowerUpPackageE;	
	public static void OnBuyPowerupPackage()
	{
		if(buy_PowerUpPackageE != null)
		{
			buy_PowerUpPackageE();
		}
	}


	/// <summary>
	/// The only event here with an argument: the ShopItem that was picked.
	/// </summary>
	public delegate void SelectShopItem(ShopItem item);
	public static event SelectShopItem selectShopItemE;	
	public static void OnSelectShopItem(ShopItem item)
	{
		if(selectShopItemE != null)
		{
			selectShopItemE(item);
		}
	}
}
