using UnityEngine;

/// <summary>
/// Initialises Unibill and exposes its items and ready state statically to other scripts.
/// </summary>
public class UnibillController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		
		// register for these for these if you want to use your own payment UI
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseComplete += onPurchased;
		
		Unibiller.Initialise();
		
		items = Unibiller.AllPurchasableItems;
		
	}
	
	/// <summary>
	/// Static, so every instance's Start overwrites it. It is null until a Start has run.
	/// </summary>
	public static PurchasableItem[] items;
	/// <summary>
	/// Keeps its default value until onBillerReady fires.
	/// </summary>
	public static UnibillState buyState;
	
	// called when Unibill has finished initialising
	void onBillerReady(UnibillState state)
	{
		Debug.Log("State for Biller:" +  state);
		
		buyState = state;
	}
	
	// called when purchases have been restored
	void onTransactionsRestored (bool success)
	{
		Debug.Log("Transactions restored.");
	}
		
		// called when the user cancels the purchase (user-initiated)
	void onCancelled(PurchasableItem item)
	{
		Debug.Log("Purchase of " + item.Id + " is Cancelled");
	}
	
	// called when the purchase fails (not user-initiated)
	void onFailed(PurchasableItem item)
	{
		Debug.Log("Purchase of " + item.Id + " has failed");
	}
	
	// called when the purchase is successful
	void onPurchased(PurchasableItem item)
	{
		Debug.Log("Purchase of " + item.Id + " is completed");
		Debug.Log(string.Format("{0} has now been purchased {1} times.", item.name, Unibiller.GetPurchaseCount(item)));
		
		//track for whatever item is bought via flurry
		
		Debug.Log("Flurry Item Purchase");
		// Reports the purchased item id to analytics only after a completed purchase.
		EventsManager.ItemPurchased(item.Id);
	}	
	
	
}
