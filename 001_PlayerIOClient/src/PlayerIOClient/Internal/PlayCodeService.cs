using System.Collections.Generic;

namespace PlayerIOClient.Internal
{
    //Keeps the play codes between Authenticate (sent and renewed there) and the game requests refresh
    internal static class PlayCodeService
    {
        private static List<string> playCodes = new List<string>();

        public static List<string> GetPlayCodes()
        {
            lock (playCodes) return new List<string>(playCodes);
        }

        public static void SetPlayCodes(List<string> codes)
        {
            lock (playCodes)
            {
                playCodes.Clear();
                if (codes != null) playCodes.AddRange(codes);
            }
        }
    }
}
