using System.IO;

namespace PlayerIOClient.Internal.MPB
{
	/// <summary>
	/// Writes and reads whole messages (the bodies of API requests and responses).
	/// </summary>
	public static class Serializer
	{
		public static byte[] Serialize(IMessage message)
		{
			MemoryStream stream = new MemoryStream();
			message.Serialize(new MessageWriter(stream), new object());
			return stream.ToArray();
		}

		public static T Deserialize<T>(Stream stream) where T : IMessage, new()
		{
			T message = new T();
			message.Deserialize(new MessageReader(stream));
			return message;
		}
	}
}
