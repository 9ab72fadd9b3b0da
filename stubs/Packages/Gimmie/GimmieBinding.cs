// Stand-in for the Gimmie rewards SDK's Unity binding: like the real binding off iOS/Android, it reaches no
// native SDK, so calls have no effect.
public class GimmieBinding
{
	public static void Login(string playerId)
	{
	}

	public static void TriggerGimmieEvent(string eventName)
	{
	}

	public static void ShowGimmieRewardsCatalogue()
	{
	}
}
