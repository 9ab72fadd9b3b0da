// Stands in for a Player.IO room as the service keeps it: type, visibility, room data and the players in it.
using System.Collections.Generic;
using System.IO;
using PlayerIOClient;
using PlayerIOClient.Internal;

namespace PlayerIOServiceStandIn
{
    public class Room
    {
        public string Id;
        public string RoomType;
        public bool Visible;
        public Dictionary<string, string> RoomData;
        private readonly List<Player> players = new List<Player>();

        public int OnlineUsers
        {
            get { lock (players) return players.Count; }
        }

        /// <summary>Sends the player its join result and adds it, so that what others send after that reaches it.</summary>
        public void Add(Player player, Message joinResult)
        {
            lock (players)
            {
                player.Send(joinResult);
                players.Add(player);
            }
        }

        public void Remove(Player player)
        {
            lock (players) players.Remove(player);
        }

        public void SendToOthers(Player sender, Message message)
        {
            List<Player> others;
            lock (players) others = players.FindAll(p => p != sender);
            foreach (Player player in others) player.Send(message);
        }

        /// <summary>A player connected to the room server.</summary>
        public class Player
        {
            public readonly Stream Stream;

            public Player(Stream stream)
            {
                Stream = stream;
            }

            public void Send(Message message)
            {
                byte[] bytes = BinarySerializer.Serialize(message);
                try
                {
                    lock (this) Stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException) { } // the player's own reader sees the closed connection and removes it
                catch (System.ObjectDisposedException) { }
            }
        }
    }
}
