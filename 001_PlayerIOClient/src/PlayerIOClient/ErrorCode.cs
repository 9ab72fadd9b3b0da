namespace PlayerIOClient
{
    /// <summary>
    /// The error codes of the Player.IO webservices (the members the client names, with the service's numbers).
    /// </summary>
    public enum ErrorCode
    {
        UnsupportedMethod = 0,
        GeneralError = 1,
        InternalError = 2,
        AccessDenied = 3,
        ArgumentOutOfRange = 8,
        CircularReference = 34,
        LoggedOut = 84,
        GameRequestsNotLoaded = 100,
        AchievementsNotLoaded = 110,
        NotificationsNotLoaded = 120,
        YahooNotAvailable = 200,
        YahooNotLoaded = 201
    }
}
