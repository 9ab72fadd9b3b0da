using PlayerIOClient.Internal;

namespace PlayerIOClient {
	/// <summary>An item to buy: its key in the PayVault item table, and the payload properties it is bought with.</summary>
	public class BuyItemInfo {
		/// <summary>The key of the item in the PayVault item table.</summary>
		public readonly string ItemKey;
		internal AbstractCore<string> Core;

		public BuyItemInfo(string itemKey) {
			ItemKey = itemKey;
			Core = new DictionaryWrapperStrings();
		}
	}
}
