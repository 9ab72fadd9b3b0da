namespace PlayerIOClient.Internal.MPB
{
	/// <summary>
	/// Implemented by every generated message of the API channel.
	/// (Kept under the name the generated code uses for it.)
	/// </summary>
	public interface identifier954
	{
		void Serialize(identifier980 writer, object sizeCacheId);
		void Deserialize(identifier978 reader);
		int CalculateSize(object sizeCacheId);
	}
}
