using System.Collections.Generic;

namespace PlayerIOClient
{
    /// <summary>
    /// A message sent to or received from a room: a type followed by a list of values
    /// (string, int, uint, long, ulong, float, double, bool or byte[]).
    /// </summary>
    public class Message
    {
        private readonly List<object> values = new List<object>();

        /// <summary>The type of the message.</summary>
        public string Type { get; private set; }

        /// <summary>The number of values in the message.</summary>
        public uint Count { get { return (uint)values.Count; } }

        /// <summary>The value at the given index.</summary>
        public object this[uint index] { get { return values[(int)index]; } }

        /// <summary>Creates a message of the given type with the given values.</summary>
        public static Message Create(string type, params object[] parameters)
        {
            var message = new Message() { Type = type };
            if (parameters != null)
            {
                foreach (object value in parameters) message.Add(value);
            }
            return message;
        }

        /// <summary>Adds a value to the end of the message (sending it fails for other types than those above).</summary>
        public void Add(object value)
        {
            values.Add(value);
        }

        public string GetString(uint index) { return (string)values[(int)index]; }
        public int GetInt(uint index) { return (int)values[(int)index]; }
        public long GetLong(uint index) { return (long)values[(int)index]; }
        public double GetDouble(uint index) { return (double)values[(int)index]; }
        public bool GetBoolean(uint index) { return (bool)values[(int)index]; }
        public byte[] GetByteArray(uint index) { return (byte[])values[(int)index]; }
    }

    /// <summary>Raised with each message a connection receives.</summary>
    public delegate void MessageReceivedEventHandler(object sender, Message e);

    /// <summary>Raised when a connection is closed, with the reason.</summary>
    public delegate void DisconnectEventHandler(object sender, string message);
}
