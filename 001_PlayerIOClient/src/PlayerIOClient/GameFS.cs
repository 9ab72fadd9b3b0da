using System.Collections.Generic;

namespace PlayerIOClient
{
    /// <summary>
    /// The game's file system on the Player.IO content servers.
    /// </summary>
    public abstract class GameFS
    {
    }

    namespace Internal
    {
        internal class GameFSImpl : GameFS
        {
            private static Dictionary<string, string> redirectMaps = new Dictionary<string, string>();

            private Channel channel;
            private string gameId;

            public GameFSImpl(Channel channel, string gameId)
            {
                this.channel = channel;
                this.gameId = gameId;
            }

            //Keeps the redirect map the webservices gave for the game at connect
            internal static void SetMap(string gameId, string gameFSRedirectMap)
            {
                lock (redirectMaps) redirectMaps[gameId] = gameFSRedirectMap;
            }
        }
    }
}
