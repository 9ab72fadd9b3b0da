/// <summary>
/// Base type with the id and user name that TTFriend builds on.
/// </summary>
public class TTPerson {
	
	#region Constructor
	public TTPerson(){}
	#endregion
	
	#region Properties
	
	public string ObjectID { get; set; }
	public string UserName { get; set; }
	#endregion
}
