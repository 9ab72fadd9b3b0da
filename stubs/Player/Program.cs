// The player's start: parses --scene NAME (default INTERSECTION), --data FOLDER (default ./player-data) and
// --fb-user ID (the local Facebook user that signs in),
// starts the host and reads commands, one a line, from standard input until `quit` or the end of input.
using System;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = "INTERSECTION", data = "player-data";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--scene") scene = args[++i];
                else if (args[i] == "--data") data = args[++i];
                else if (args[i] == "--fb-user") FB.NextLoginUserId = args[++i]; // which local Facebook user signs in
            }
            Host.RealTime = true;
            Host.Start(data, scene);
            string line;
            while (!Application.HasQuit && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                string output = Host.Command(line);
                if (output.Length > 0) Console.WriteLine(output);
            }
            return 0;
        }
    }
}
