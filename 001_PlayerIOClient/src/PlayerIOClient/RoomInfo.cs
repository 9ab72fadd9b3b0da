using System.Collections.Generic;

namespace PlayerIOClient
{
    /// <summary>
    /// Information about a room, as returned by Multiplayer.ListRooms.
    /// </summary>
    public class RoomInfo
    {
        public RoomInfo(string id, string roomType, int onlineUsers, Dictionary<string, string> roomData)
        {
            Id = id;
            RoomType = roomType;
            OnlineUsers = onlineUsers;
            RoomData = roomData;
        }

        /// <summary>The id of the room.</summary>
        public string Id { get; private set; }
        /// <summary>The type of the room.</summary>
        public string RoomType { get; private set; }
        /// <summary>The number of users in the room.</summary>
        public int OnlineUsers { get; private set; }
        /// <summary>The data the room was created with.</summary>
        public Dictionary<string, string> RoomData { get; private set; }
    }
}
