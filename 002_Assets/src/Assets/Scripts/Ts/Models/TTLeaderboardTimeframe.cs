// Sent to the server lower-cased as timeFrame=
public enum TTLeaderboardTimeframe
{
	Daily,
	Weekly,
	AllTime
}
