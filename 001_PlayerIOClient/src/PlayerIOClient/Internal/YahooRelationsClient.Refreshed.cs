using System.Collections.Generic;

namespace PlayerIOClient.Internal
{
	internal partial class YahooRelationsClient
	{
		private YahooProfile[] friendProfiles;
		private List<string> blockedUserIds;

		public YahooRelationsClient(Channel channel, YahooClient yahoo)
		{
			this.Channel = channel;
			this.yahoo = yahoo;
		}

		private YahooProfile[] friends
		{
			get
			{
				if (friendProfiles == null) throw new PlayerIOError(ErrorCode.YahooNotLoaded, "Cannot access relations before Yahoo has loaded. Please call client.Yahoo.Refresh() first.");
				return friendProfiles;
			}
		}

		private List<string> blocked
		{
			get
			{
				if (blockedUserIds == null) throw new PlayerIOError(ErrorCode.YahooNotLoaded, "Cannot access relations before Yahoo has loaded. Please call client.Yahoo.Refresh() first.");
				return blockedUserIds;
			}
		}

		internal void Refreshed(Channel.SocialRefreshOutput content)
		{
			friendProfiles = CollectionUtil.ConvertToArray(content.identifier711, profile => (YahooProfile)new YahooProfileImpl(profile));
			blockedUserIds = content.identifier712 ?? new List<string>();
		}
	}

	internal static class YahooRelationsLookup
	{
		public static YahooProfile FindUserId(this YahooProfile[] profiles, string userId)
		{
			return System.Array.Find(profiles, profile => profile.UserId == userId);
		}

		public static string FindUserId(this List<string> userIds, string userId)
		{
			return userIds.Find(id => id == userId);
		}
	}
}
