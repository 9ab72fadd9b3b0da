/*
 * Holds one leaderboard's settings, parsed from a server JSON object or set by hand after the
 * empty constructor.
 */
using LitJson;

public class TTLeaderboard {
	
	#region Constructor
	/// <summary>
	/// Every key is read with no presence check. sort is cast to int and enableMatchmaking to bool,
	/// so those two must carry matching JSON types, and the game id comes from the nested game
	/// object's _id.
	/// </summary>
	public TTLeaderboard(string json){
		JsonData data = LitJson.JsonMapper.ToObject(json);
		ObjectID = (string) data["_id"];
		Name = (string) data["name"];
		Description = (string) data["description"];
		Status = (string) data["status"];
		GameID = (string) data["game"]["_id"];
		Sort = (int) data["sort"];
		MatchmakingSupported = (bool) data["enableMatchmaking"];
	}
	
	public TTLeaderboard(){}
	#endregion
	
	#region Properties
	public string ObjectID { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }
	public string Status { get; set; }
	public int Sort { get; set; }
	public bool MatchmakingSupported { get; set; }
	public string GameID { get; set; }
	#endregion
	
	#region Overide Standard format
	public override string ToString ()
	{
		return string.Format("[TTLeaderboard: ObjectID={0}, Name={1}, Description={2}, Status={3}, Sort={4}, MatchmakingSupported={5}, GameID={6}]", ObjectID, Name, Description, Status, Sort, MatchmakingSupported, GameID);
	}
	#endregion
}
