// Stand-in for the Player.IO client's embedded browser that keeps the Yahoo login cookies: not supported here.
using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal
{
    //The embedded browser that holds the Yahoo login cookies; there is none on this platform
    internal class YahooUIBrowser : IDisposable
    {
        public static bool IsSupported { get { return false; } }

        public static YahooUIBrowser Create(object parent)
        {
            return new YahooUIBrowser();
        }

        public Dictionary<string, string> GetCookies(string domain)
        {
            return new Dictionary<string, string>();
        }

        public void RemoveAllCookies()
        {
        }

        public void Dispose()
        {
        }
    }
}
