using System.IO;

namespace PlayerIOClient.Internal.MPB
{
	/// <summary>
	/// Writes and reads whole messages (the bodies of API requests and responses).
	/// </summary>
	public static class Serializer
	{
		public static byte[] Serialize(identifier954 message)
		{
			MemoryStream stream = new MemoryStream();
			message.Serialize(new identifier980(stream), new object());
			return stream.ToArray();
		}

		public static T Deserialize<T>(Stream stream) where T : identifier954, new()
		{
			T message = new T();
			message.Deserialize(new identifier978(stream));
			return message;
		}
	}
}
