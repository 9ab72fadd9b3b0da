using System;
using System.IO;
using System.Text;

namespace PlayerIOClient.Internal.MPB
{
	/// <summary>
	/// Writes protocol buffer fields to a stream.
	/// </summary>
	public class MessageWriter
	{
		private readonly Stream stream;

		public MessageWriter(Stream stream)
		{
			this.stream = stream;
		}

		private void WriteVarint(ulong value)
		{
			while (value >= 0x80) {
				stream.WriteByte((byte)(value | 0x80));
				value >>= 7;
			}
			stream.WriteByte((byte)value);
		}

		private void WriteLittleEndian(byte[] bytes)
		{
			if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
			stream.Write(bytes, 0, bytes.Length);
		}

		public void WriteTag(int fieldNumber, WireType wireType)
		{
			WriteVarint((uint)(fieldNumber << 3) | (uint)wireType);
		}

		public void WriteString(string value)
		{
			WriteBytes(Encoding.UTF8.GetBytes(value));
		}

		public void WriteBytes(byte[] value)
		{
			WriteVarint((ulong)value.Length);
			stream.Write(value, 0, value.Length);
		}

		public void WriteBool(bool value)
		{
			stream.WriteByte(value ? (byte)1 : (byte)0);
		}

		public void WriteInt32(int value)
		{
			// negative values are sign-extended to 64 bits: ten bytes on the wire
			WriteVarint((ulong)(long)value);
		}

		public void WriteUInt32(uint value)
		{
			WriteVarint(value);
		}

		public void WriteInt64(long value)
		{
			WriteVarint((ulong)value);
		}

		public void WriteFloat(float value)
		{
			WriteLittleEndian(BitConverter.GetBytes(value));
		}

		public void WriteDouble(double value)
		{
			WriteLittleEndian(BitConverter.GetBytes(value));
		}

		public void WriteMessage(IMessage message, object sizeCacheId)
		{
			WriteVarint((ulong)message.CalculateSize(sizeCacheId));
			message.Serialize(this, sizeCacheId);
		}
	}
}
