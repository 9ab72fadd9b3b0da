namespace PlayerIOClient
{
    /// <summary>
    /// A connection to Player.IO for one user: hands on the services, each made the first time it is asked for.
    /// </summary>
    public abstract class Client
    {
        private Multiplayer multiplayer;
        private BigDB bigDB;
        private ErrorLog errorLog;
        private Notifications notifications;
        private GameFS gameFS;
        private PayVault payVault;
        private PlayerInsight playerInsight;
        private GameRequests gameRequests;
        private Achievements achievements;
        private Yahoo yahoo;
        private PartnerPay partnerPay;

        public abstract string ConnectUserId { get; }
        public abstract bool ShowBranding { get; }
        public abstract void Logout();

        protected abstract Multiplayer CreateMultiplayer();
        protected abstract BigDB CreateBigDB();
        protected abstract ErrorLog CreateErrorLog();
        protected abstract Notifications CreateNotifications();
        protected abstract GameFS CreateGameFS();
        protected abstract PayVault CreatePayVault();
        protected abstract PlayerInsight CreatePlayerInsight();
        protected abstract GameRequests CreateGameRequests();
        protected abstract Achievements CreateAchievements();
        protected abstract Yahoo CreateYahoo();
        protected abstract PartnerPay CreatePartnerPay();

        public Multiplayer Multiplayer { get { return multiplayer ?? (multiplayer = CreateMultiplayer()); } }
        public BigDB BigDB { get { return bigDB ?? (bigDB = CreateBigDB()); } }
        public ErrorLog ErrorLog { get { return errorLog ?? (errorLog = CreateErrorLog()); } }
        public Notifications Notifications { get { return notifications ?? (notifications = CreateNotifications()); } }
        public GameFS GameFS { get { return gameFS ?? (gameFS = CreateGameFS()); } }
        public PayVault PayVault { get { return payVault ?? (payVault = CreatePayVault()); } }
        public PlayerInsight PlayerInsight { get { return playerInsight ?? (playerInsight = CreatePlayerInsight()); } }
        public GameRequests GameRequests { get { return gameRequests ?? (gameRequests = CreateGameRequests()); } }
        public Achievements Achievements { get { return achievements ?? (achievements = CreateAchievements()); } }
        public Yahoo Yahoo { get { return yahoo ?? (yahoo = CreateYahoo()); } }
        public PartnerPay PartnerPay { get { return partnerPay ?? (partnerPay = CreatePartnerPay()); } }
    }
}
