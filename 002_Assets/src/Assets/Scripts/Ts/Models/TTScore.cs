/// <summary>
/// Pairs a TTFriend with an integer score on one TTLeaderboard; all three are set through the
/// properties.
/// </summary>
public class TTScore {
	
	#region Constructor
	public TTScore(){}
	#endregion
	
	#region Properties
	public TTLeaderboard Leaderboard { get; set; }
	public TTFriend User { get; set; }
	public int Score { get; set; }
	#endregion
	
	#region Overide Standard format
	public override string ToString ()
	{
		return string.Format("[TTScore: Leaderboard={0}, User={1}, Score={2}]", Leaderboard, User, Score);
	}
	#endregion
}
