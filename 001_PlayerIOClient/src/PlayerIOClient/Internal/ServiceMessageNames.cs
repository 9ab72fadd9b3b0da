using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	// The services' code reads these messages' fields under other names than the messages declare them by.
	internal static class ServiceMessageNames {

		extension(Channel.PlayerInsightState state) {
			public List<Channel.KeyValuePair> Groups { get { return state.Segments; } }
		}

		extension(Channel.KeyValuePair segment) {
			public string Group { get { return segment.Key; } }
			public string Segment { get { return segment.Value; } }
		}

		extension(Channel.SocialProfile profile) {
			public long LastOnlineAt { get { return profile.LastOnline; } }
		}
	}
}
