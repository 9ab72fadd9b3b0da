/*
 * Plain holder for one match on a leaderboard: its id, status, winner and extra parameters, plus
 * two TTFriend participants with their separate scores. Only an empty constructor exists, so
 * everything is set through the properties.
 */
using LitJson;
using FentaZa;

public class TTMatch {
	
	#region Constructor
	public TTMatch(){}
	#endregion
	
	#region Properties
	public string ObjectID { get; set; }
	public TTLeaderboard Leaderboard { get; set; }
	public TTFriend Attacker { get; set; }
	public TTFriend Defender { get; set; }
	public string Status { get; set; }
	public int AttackerScore { get; set; }
	public int DefenderScore { get; set; }
	public string Winner { get; set; }
	public string ExtraParams { get; set; }
	#endregion
	
	#region Overide Standard format
	/// <summary>
	/// Nested objects print through their own ToString, so Leaderboard appears in its bracket
	/// format.
	/// </summary>
	public override string ToString ()
	{
		return string.Format("[TTMatch: ObjectID={0}, Leaderboard={1}, Attacker={2}, Defender={3}, Status={4}, AttackerScore={5}, DefenderScore={6}, Winner={7}, ExtraParams={8}]", ObjectID, Leaderboard, Attacker, Defender, Status, AttackerScore, DefenderScore, Winner, ExtraParams);
	}
	#endregion
}
