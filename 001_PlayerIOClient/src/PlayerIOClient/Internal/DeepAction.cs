namespace PlayerIOClient.Internal
{
    //What AbstractCore.PerformDeepAction does at the end of a property path
    internal enum DeepAction
    {
        Get,
        Set,
        Remove
    }
}
