// Stand-in for the Player.IO client's native dialogs of the iOS and Android players: each dialog answers an error.
using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal
{
    //The native dialog bridge of the mobile players; no native dialogs are available here
    internal static class iOSauth
    {
        public static void Show(string dialog, Dictionary<string, string> options, string apiToken, Action<Dictionary<string, string>> callback)
        {
            callback(new Dictionary<string, string> { { "error", "The native dialog '" + dialog + "' is not available on this platform." } });
        }
    }
}
