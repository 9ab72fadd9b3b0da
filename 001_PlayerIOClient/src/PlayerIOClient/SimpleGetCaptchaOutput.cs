namespace PlayerIOClient
{
    /// <summary>
    /// A captcha for QuickConnect's simple user registration.
    /// </summary>
    public class SimpleGetCaptchaOutput
    {
        public string CaptchaKey { get; private set; }
        public string CaptchaImageUrl { get; private set; }

        public SimpleGetCaptchaOutput(string captchaKey, string captchaImageUrl)
        {
            CaptchaKey = captchaKey;
            CaptchaImageUrl = captchaImageUrl;
        }
    }
}
