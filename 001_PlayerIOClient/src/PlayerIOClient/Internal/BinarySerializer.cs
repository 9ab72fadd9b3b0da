using System;
using System.IO;
using System.Text;

namespace PlayerIOClient.Internal
{
    /// <summary>
    /// Writes a message in the binary protocol: the number of values, the type, then the values.
    /// Each value starts with a pattern byte; numbers are big-endian with leading zero bytes dropped.
    /// </summary>
    public static class BinarySerializer
    {
        public static byte[] Serialize(Message message)
        {
            var stream = new MemoryStream();
            writeValue(stream, (int)message.Count);
            writeValue(stream, message.Type);
            for (uint i = 0; i < message.Count; i++)
            {
                writeValue(stream, message[i]);
            }
            return stream.ToArray();
        }

        private static void writeValue(Stream stream, object value)
        {
            if (value is string) writeBytes(stream, Encoding.UTF8.GetBytes((string)value), 0xC0, 0x0C);
            else if (value is byte[]) writeBytes(stream, (byte[])value, 0x40, 0x10);
            else if (value is int && (int)value >= 0 && (int)value < 64) stream.WriteByte((byte)(0x80 | (int)value));
            else if (value is int) writeNumber(stream, (uint)(int)value, 4, 0x04, 0x04);
            else if (value is uint && (uint)value < 64) stream.WriteByte((byte)(0x80 | (uint)value));
            else if (value is uint) writeNumber(stream, (uint)value, 4, 0x08, 0x08);
            else if (value is long) writeNumber(stream, (ulong)(long)value, 8, 0x30, 0x34);
            else if (value is ulong) writeNumber(stream, (ulong)value, 8, 0x38, 0x3C);
            else if (value is double)
            {
                stream.WriteByte(0x03);
                writeFixed(stream, (ulong)BitConverter.DoubleToInt64Bits((double)value), 8);
            }
            else if (value is float)
            {
                stream.WriteByte(0x02);
                writeFixed(stream, (uint)BitConverter.SingleToInt32Bits((float)value), 4);
            }
            else if (value is bool) stream.WriteByte((bool)value ? (byte)0x01 : (byte)0x00);
            else throw new ArgumentException("Can not serialize a value of type " + (value == null ? "null" : value.GetType().Name));
        }

        private static void writeBytes(Stream stream, byte[] bytes, byte shortPattern, byte pattern)
        {
            if (bytes.Length < 64) stream.WriteByte((byte)(shortPattern | bytes.Length));
            else writeNumber(stream, (ulong)bytes.Length, 4, pattern, pattern);
            stream.Write(bytes, 0, bytes.Length);
        }

        // pattern | (length - 1) for 1..4 bytes, longPattern | (length - 5) for 5..8 bytes
        private static void writeNumber(Stream stream, ulong value, int size, byte pattern, byte longPattern)
        {
            int length = size;
            while (length > 1 && (value >> ((length - 1) * 8)) == 0) length--;
            stream.WriteByte((byte)(length <= 4 ? pattern | (length - 1) : longPattern | (length - 5)));
            writeFixed(stream, value, length);
        }

        private static void writeFixed(Stream stream, ulong value, int length)
        {
            for (int i = length - 1; i >= 0; i--) stream.WriteByte((byte)(value >> (i * 8)));
        }
    }

    /// <summary>
    /// Reads messages written by the BinarySerializer back from a stream.
    /// </summary>
    public static class BinaryDeserializer
    {
        /// <summary>Reads the next message; null when the stream ends before a new message starts.</summary>
        public static Message Deserialize(Stream stream)
        {
            int first = stream.ReadByte();
            if (first < 0) return null;
            int count = (int)readValue(stream, first);
            Message message = Message.Create((string)readValue(stream, nextByte(stream)));
            for (int i = 0; i < count; i++)
            {
                message.Add(readValue(stream, nextByte(stream)));
            }
            return message;
        }

        private static object readValue(Stream stream, int b)
        {
            if ((b & 0xC0) == 0xC0) return Encoding.UTF8.GetString(readBytes(stream, b & 0x3F));
            if ((b & 0xC0) == 0x80) return b & 0x3F;
            if ((b & 0xC0) == 0x40) return readBytes(stream, b & 0x3F);
            switch (b & 0xFC)
            {
                case 0x3C: return readNumber(stream, (b & 3) + 5);
                case 0x38: return readNumber(stream, (b & 3) + 1);
                case 0x34: return (long)readNumber(stream, (b & 3) + 5);
                case 0x30: return (long)readNumber(stream, (b & 3) + 1);
                case 0x10: return readBytes(stream, (int)readNumber(stream, (b & 3) + 1));
                case 0x0C: return Encoding.UTF8.GetString(readBytes(stream, (int)readNumber(stream, (b & 3) + 1)));
                case 0x08: return (uint)readNumber(stream, (b & 3) + 1);
                case 0x04: return (int)(uint)readNumber(stream, (b & 3) + 1);
            }
            switch (b)
            {
                case 0x03: return BitConverter.Int64BitsToDouble((long)readNumber(stream, 8));
                case 0x02: return BitConverter.Int32BitsToSingle((int)(uint)readNumber(stream, 4));
                case 0x01: return true;
                case 0x00: return false;
            }
            throw new InvalidDataException("Unknown value pattern: " + b);
        }

        private static ulong readNumber(Stream stream, int length)
        {
            ulong value = 0;
            for (int i = 0; i < length; i++) value = (value << 8) | (uint)nextByte(stream);
            return value;
        }

        private static byte[] readBytes(Stream stream, int length)
        {
            var bytes = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(bytes, read, length - read);
                if (n <= 0) throw new EndOfStreamException();
                read += n;
            }
            return bytes;
        }

        private static int nextByte(Stream stream)
        {
            int b = stream.ReadByte();
            if (b < 0) throw new EndOfStreamException();
            return b;
        }
    }
}
