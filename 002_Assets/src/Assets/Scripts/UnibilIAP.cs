using UnityEngine;

/// <summary>
/// Test purchase buttons for Unibill. Items are bought by their position in AllPurchasableItems.
/// </summary>
public class UnibilIAP : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Handlers are subscribed before Initialise so events raised during initialisation are
		// received.
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		
		// register for these for these if you want to use your own payment UI
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseComplete += onPurchased;
		
		Unibiller.Initialise();
		
		// Read right after Initialise. Buy assumes at least three items, in the same order as the
		// buttons.
		items = Unibiller.AllPurchasableItems;
	}
	
	void OnEnable(){
		// OnEnable runs before Start, so buttons are bound before items is filled.
		tempura.OnUp += BuyTempura;
		sashimi.OnUp += BuySashimi;
		onigiri.OnUp += BuyOnigiri;
		kokoro.OnUp += IdentifyBuyConfirmation;
		tomo.OnUp += ResetTransaction;
		
	}
	
	void OnDisable(){
		tempura.OnUp -= BuyTempura;
		sashimi.OnUp -= BuySashimi;
		onigiri.OnUp -= BuyOnigiri;
		kokoro.OnUp -= IdentifyBuyConfirmation;
		tomo.OnUp -= ResetTransaction;
		
	}
	
	void BuyTempura(){
		Buy(0);
	}
	
	void BuySashimi(){
		Buy(1);
	}
	
	void BuyOnigiri(){
		Buy(2);
	}
	
	/// <summary>
	/// Logs the purchase count of every item. It does not start a purchase.
	/// </summary>
	void IdentifyBuyConfirmation(){
		for(int i=0; i < items.Length; i++){
			Debug.Log(string.Format("{0} has now been purchased {1} times.", items[i].name, Unibiller.GetPurchaseCount(items[i])));
		}//end for
	}
	
	/// <summary>
	/// Clears Unibill's stored transactions, so purchase counts read afterwards come from the
	/// cleared state.
	/// </summary>
	void ResetTransaction(){
		Unibiller.clearTransactions();
		Debug.Log("Purchase Cleared");
	}
	
	/// <summary>
	/// Only 0, 1 and 2 start a purchase. Any other index does nothing.
	/// </summary>
	void Buy(int idx){
		if(idx == 0){
			print("buy tempura");
			Unibiller.initiatePurchase(items[0]);
		}
		
		if (idx == 1) {
			print("buy sashimi");
			Unibiller.initiatePurchase(items[1]);
		}
		
		if (idx == 2){
			print("buy onigiri");
			Unibiller.initiatePurchase(items[2]);
		}
	}
	
	// called when Unibill has finished initialising
	void onBillerReady(UnibillState state)
	{
		Debug.Log("State for Biller:" +  state);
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
	}	
	
	public tk2dUIItem tempura;
	public tk2dUIItem sashimi;
	public tk2dUIItem onigiri;
	public tk2dUIItem kokoro;
	public tk2dUIItem tomo;
	
	PurchasableItem[] items;
	
}
