// Stand-in for the Player.IO client's platform facts: only IsANE (an Adobe AIR native extension), false for Unity.
namespace PlayerIOClient.Internal
{
    /// <summary>
    /// Facts about the platform the client runs on.
    /// </summary>
    internal static class PlatformInfo
    {
        /// <summary>True in an Adobe AIR native extension; this is the Unity client.</summary>
        public static bool IsANE { get { return false; } }
    }
}
