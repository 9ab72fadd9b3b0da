using System;

namespace PlayerIOClient
{
    /// <summary>
    /// An error returned by the Player.IO webservices or raised by the client.
    /// </summary>
    public class PlayerIOError : Exception
    {
        private ErrorCode errorCode;

        public PlayerIOError(ErrorCode errorCode, string message) : base(message)
        {
            this.errorCode = errorCode;
        }

        public ErrorCode ErrorCode { get { return errorCode; } }

        public override string ToString()
        {
            return "PlayerIOError[" + errorCode + "]: " + Message;
        }
    }

    /// <summary>
    /// The error returned when a QuickConnect registration fails, with the reason for each field.
    /// </summary>
    public class PlayerIORegistrationError : PlayerIOError
    {
        public string UsernameError { get; private set; }
        public string PasswordError { get; private set; }
        public string EmailError { get; private set; }
        public string CaptchaError { get; private set; }

        public PlayerIORegistrationError(ErrorCode errorCode, string message, string usernameError, string passwordError, string emailError, string captchaError) : base(errorCode, message)
        {
            UsernameError = usernameError;
            PasswordError = passwordError;
            EmailError = emailError;
            CaptchaError = captchaError;
        }
    }
}
