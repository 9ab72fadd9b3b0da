// Stands in for the Player.IO room (game) servers: a plain TCP server on 127.0.0.1 speaking the binary
// message protocol with the client library's own codec. It reads the protocol byte and `join`, checks
// the join key the web API stand-in handed out, answers `playerio.joinresult`, and passes each message
// a player sends on to the other players in the room.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PlayerIOClient;
using PlayerIOClient.Internal;

namespace PlayerIOServiceStandIn
{
    public class RoomServer
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<string, Room> findJoinKey;
        private readonly List<Socket> sockets = new List<Socket>();

        /// <param name="findJoinKey">the room a join key was handed out for, or null</param>
        public RoomServer(Func<string, Room> findJoinKey)
        {
            this.findJoinKey = findJoinKey;
        }

        public ServerEndpoint Endpoint
        {
            get { return new ServerEndpoint("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port); }
        }

        public void Start()
        {
            listener.Start();
            new Thread(accept) { IsBackground = true }.Start();
        }

        /// <summary>Stops listening and drops every connected player.</summary>
        public void Stop()
        {
            listener.Stop();
            lock (sockets)
            {
                foreach (Socket socket in sockets) socket.Close();
            }
        }

        private void accept()
        {
            try
            {
                while (true)
                {
                    Socket socket = listener.AcceptSocket();
                    lock (sockets) sockets.Add(socket);
                    new Thread(() => serve(socket)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void serve(Socket socket)
        {
            var player = new Room.Player(new NetworkStream(socket, true));
            Room room = null;
            try
            {
                if (player.Stream.ReadByte() != (int)ProtocolVersion.Binary) return;
                Message join = BinaryDeserializer.Deserialize(player.Stream);
                if (join != null && join.Type == "join") room = findJoinKey(join.GetString(0));
                if (room == null)
                {
                    player.Send(Message.Create("playerio.joinresult", false, GameService.InvalidAuth, "Unknown join key"));
                    return;
                }
                room.Add(player, Message.Create("playerio.joinresult", true));
                Message message;
                while ((message = BinaryDeserializer.Deserialize(player.Stream)) != null)
                {
                    room.SendToOthers(player, message);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                if (room != null) room.Remove(player);
                socket.Close();
                lock (sockets) sockets.Remove(socket);
            }
        }
    }
}
