namespace PlayerIOClient.Internal
{
    /// <summary>
    /// The protocol a room connection speaks, sent as the first byte after connecting.
    /// </summary>
    public enum ProtocolVersion
    {
        Binary = 0
    }
}
