/// <summary>
/// String constants naming each match status, for code that stores or compares statuses as plain
/// strings.
/// </summary>
public sealed class TTMatchStatus
{
	public const string CREATED = "created";
	public const string PENDING = "pending";
	public const string CANCELLED = "cancelled";
	public const string ENDED = "ended";
	public const string VIEWED = "viewed";
}
