/// <summary>
/// Holds one item request: the TTInventory item, quantity, status, extra parameters, and the
/// sending and giving friends. Its ToString leaves out both friends.
/// </summary>
public class TTRequest {
	
	#region Constructor
	public TTRequest(){}
	#endregion
	
	#region Properties
	public string ObjectID { get; set; }
	public TTInventory Item { get; set; }
	public TTFriend Sender { get; set; }
	public TTFriend Giver { get; set; }
	public int Quantity { get; set; }
	public string Status { get; set; }
	public string ExtraParams { get; set; }
	#endregion
	
	#region Overide Standard format
	public override string ToString ()
	{
		return string.Format("[TTRequest: ObjectID={0}, Item={1}, Quantity={2}, Status={3}, ExtraParams={4}]", ObjectID, Item, Quantity, Status, ExtraParams);
	}
	#endregion
}
