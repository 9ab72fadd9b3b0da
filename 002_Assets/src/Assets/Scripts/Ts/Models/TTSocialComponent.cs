/// <summary>
/// One user's id and user name on one social network.
/// </summary>
public class TTSocialComponent {
	#region Constructor
	public TTSocialComponent(){}
	#endregion
	
	#region Properties
	public string UserID	 { get; set; }
	public string UserName { get; set; }
	#endregion
}
