namespace PlayerIOClient
{
    /// <summary>
    /// The user's vault of coins and items.
    /// </summary>
    public abstract class PayVault
    {
    }

    namespace Internal
    {
        internal class PayVaultImpl : PayVault
        {
            private Channel channel;

            public PayVaultImpl(Channel channel)
            {
                this.channel = channel;
            }
        }
    }
}
