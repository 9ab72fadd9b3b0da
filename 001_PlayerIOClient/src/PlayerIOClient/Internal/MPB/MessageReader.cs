using System;
using System.IO;
using System.Text;

namespace PlayerIOClient.Internal.MPB
{
	/// <summary>
	/// Reads protocol buffer fields from a buffer.
	/// </summary>
	public class MessageReader
	{
		private readonly byte[] data;
		private int position;
		private int limit;

		public MessageReader(byte[] data)
		{
			this.data = data;
			limit = data.Length;
		}

		public MessageReader(Stream stream)
		{
			MemoryStream buffer = new MemoryStream();
			stream.CopyTo(buffer);
			data = buffer.ToArray();
			limit = data.Length;
		}

		private ulong ReadVarint()
		{
			ulong result = 0;
			for (int shift = 0; shift < 64; shift += 7) {
				if (position >= limit) throw new MessageException("Truncated message");
				byte b = data[position++];
				result |= (ulong)(b & 0x7F) << shift;
				if ((b & 0x80) == 0) return result;
			}
			throw new MessageException("Malformed varint");
		}

		private int Take(int count)
		{
			if (count < 0 || count > limit - position) throw new MessageException("Truncated message");
			int start = position;
			position += count;
			return start;
		}

		private byte[] ReadLittleEndian(int count)
		{
			byte[] bytes = new byte[count];
			Buffer.BlockCopy(data, Take(count), bytes, 0, count);
			if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
			return bytes;
		}

		/// <summary>
		/// Reads the next field header; false at the end of the current message.
		/// </summary>
		public bool ReadHeader(out int fieldNumber, out WireType wireType)
		{
			if (position >= limit) {
				fieldNumber = 0;
				wireType = WireType.Varint;
				return false;
			}
			ulong tag = ReadVarint();
			fieldNumber = (int)(tag >> 3);
			wireType = (WireType)(int)(tag & 7);
			return true;
		}

		public string ReadString()
		{
			int length = (int)ReadVarint();
			return Encoding.UTF8.GetString(data, Take(length), length);
		}

		public byte[] ReadBytes()
		{
			int length = (int)ReadVarint();
			byte[] bytes = new byte[length];
			Buffer.BlockCopy(data, Take(length), bytes, 0, length);
			return bytes;
		}

		public bool ReadBool()
		{
			return ReadVarint() != 0;
		}

		public int ReadInt32()
		{
			return (int)ReadVarint();
		}

		public uint ReadUInt32()
		{
			return (uint)ReadVarint();
		}

		public long ReadInt64()
		{
			return (long)ReadVarint();
		}

		public float ReadFloat()
		{
			return BitConverter.ToSingle(ReadLittleEndian(4), 0);
		}

		public double ReadDouble()
		{
			return BitConverter.ToDouble(ReadLittleEndian(8), 0);
		}

		/// <summary>
		/// Reads a length-delimited message into the given instance and returns it.
		/// </summary>
		public T ReadMessage<T>(T message) where T : IMessage
		{
			int length = (int)ReadVarint();
			if (length < 0 || length > limit - position) throw new MessageException("Truncated message");
			int end = position + length;
			int outerLimit = limit;
			limit = end;
			message.Deserialize(this);
			position = end;
			limit = outerLimit;
			return message;
		}

		/// <summary>
		/// Skips the value of a field the message doesn't know.
		/// </summary>
		public void Skip(int fieldNumber, WireType wireType)
		{
			switch (wireType) {
				case WireType.Varint:
					ReadVarint();
					break;
				case WireType.Fixed64:
					Take(8);
					break;
				case WireType.Fixed32:
					Take(4);
					break;
				case WireType.LengthDelimited:
					Take((int)ReadVarint());
					break;
				case WireType.StartGroup:
					int innerField;
					WireType innerType;
					while (ReadHeader(out innerField, out innerType) && innerType != WireType.EndGroup) {
						Skip(innerField, innerType);
					}
					break;
				case WireType.EndGroup:
					break;
				default:
					throw new MessageException("Unknown wire type " + (int)wireType + " of field " + fieldNumber);
			}
		}
	}
}
