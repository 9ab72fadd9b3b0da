namespace PlayerIOClient.Internal.MPB
{
	/// <summary>
	/// Implemented by every generated message of the API channel.
	/// </summary>
	public interface IMessage
	{
		void Serialize(MessageWriter writer, object sizeCacheId);
		void Deserialize(MessageReader reader);
		int CalculateSize(object sizeCacheId);
	}
}
