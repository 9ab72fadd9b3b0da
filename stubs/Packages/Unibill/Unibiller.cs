// Stand-in for Unibill (Outlinegames) billing: Initialise reads the store catalogue that ships with the game
// (Resources/unibillInventory.json) and reports ready. No store is reached, so a purchase is answered unpaid
// (onPurchaseFailed) unless a test's own call has set CompleteNextPurchases.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

// the game's Unibill names the state of a biller that initialised "ready" (ShopUI once read it as IDLE);
// a biller that has not reported, or failed to, is not ready
public enum UnibillState
{
	CRITICAL_ERROR,
	ready
}

public class PurchasableItem
{
	public string Id { get; internal set; }
	public string name { get; internal set; }
	public string localizedPriceString { get; internal set; }
	internal bool IsConsumable { get; set; }
}

public class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseComplete;

	// tests only: how many of the next purchases the store completes (paid)
	public static int CompleteNextPurchases;

	private static PurchasableItem[] items = new PurchasableItem[0];
	private static readonly Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();

	public static PurchasableItem[] AllPurchasableItems
	{
		get { return items; }
	}

	public static void Initialise()
	{
		TextAsset inventory = (TextAsset)Resources.Load("unibillInventory");
		JsonData list = JsonMapper.ToObject(inventory.text)["purchasableItems"];
		items = new PurchasableItem[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			PurchasableItem item = new PurchasableItem();
			item.Id = (string)list[i]["id"];
			item.name = (string)list[i]["name"];
			item.localizedPriceString = (string)list[i]["localizedPriceString"];
			item.IsConsumable = (string)list[i]["purchaseType"] == "Consumable";
			items[i] = item;
		}
		if (onBillerReady != null) onBillerReady(UnibillState.ready);
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int count;
		return purchaseCounts.TryGetValue(item.Id, out count) ? count : 0;
	}

	public static void initiatePurchase(PurchasableItem item)
	{
		if (CompleteNextPurchases > 0)
		{
			CompleteNextPurchases--;
			purchaseCounts[item.Id] = GetPurchaseCount(item) + 1;
			if (onPurchaseComplete != null) onPurchaseComplete(item);
		}
		else
		{
			if (onPurchaseFailed != null) onPurchaseFailed(item);
		}
	}

	public static void clearTransactions()
	{
		purchaseCounts.Clear();
	}

	public static void restoreTransactions()
	{
		foreach (PurchasableItem item in items)
			if (!item.IsConsumable && GetPurchaseCount(item) > 0 && onPurchaseComplete != null) onPurchaseComplete(item);
		if (onTransactionsRestored != null) onTransactionsRestored(true);
	}
}
