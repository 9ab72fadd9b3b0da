using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	// The services' code reads these messages' fields under their field names; the messages declare them by number.
	internal static class ServiceMessageNames {
		extension(Channel.AchievementsRefreshOutput output) {
			public string Version { get { return output.identifier434; } }
			public List<Channel.UserAchievement> Achievements { get { return output.identifier435; } }
		}

		extension(Channel.AchievementsProgressMaxOutput output) {
			public Channel.UserAchievement Achievement { get { return output.identifier471; } }
			public bool CompletedNow { get { return output.identifier472; } }
		}

		extension(Channel.AchievementsProgressCompleteOutput output) {
			public Channel.UserAchievement Achievement { get { return output.identifier477; } }
			public bool CompletedNow { get { return output.identifier478; } }
		}

		extension(Channel.GameRequestsRefreshOutput output) {
			public List<Channel.WaitingGameRequest> Requests { get { return output.identifier415; } }
			public bool MoreRequestsWaiting { get { return output.identifier416; } }
			public List<string> NewPlayCodes { get { return output.identifier417; } }
		}

		extension(Channel.GameRequestsDeleteOutput output) {
			public List<Channel.WaitingGameRequest> Requests { get { return output.identifier428; } }
			public bool MoreRequestsWaiting { get { return output.identifier429; } }
		}

		extension(Channel.WaitingGameRequest request) {
			public string Id { get { return request.identifier419; } }
			public string Type { get { return request.identifier420; } }
			public string SenderUserId { get { return request.identifier421; } }
			public long Created { get { return request.identifier422; } }
			public List<Channel.KeyValuePair> Data { get { return request.identifier423; } }
		}

		extension(Channel.PlayerInsightState state) {
			public List<Channel.KeyValuePair> Groups { get { return state.Segments; } }
		}

		extension(Channel.KeyValuePair segment) {
			public string Group { get { return segment.Key; } }
			public string Segment { get { return segment.Value; } }
		}

		extension(Channel.SocialProfile profile) {
			public string UserId { get { return profile.identifier714; } }
			public string DisplayName { get { return profile.identifier715; } }
			public string AvatarUrl { get { return profile.identifier716; } }
			public long LastOnlineAt { get { return profile.identifier717; } }
			public string CountryCode { get { return profile.identifier718; } }
		}
	}
}
