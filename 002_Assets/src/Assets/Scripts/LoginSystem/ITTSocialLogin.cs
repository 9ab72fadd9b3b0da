using System;

public interface ITTSocialLogin
{
	Action LoginReady { get; set; }
	TTLoginType LoginType { get; }
	bool IsLoggedIn { get; }
	bool IsInitialized { get; }
	string UserID { get; }
	void Login(Action<TTUser, string> callback);
	void Logout(Action<bool> callback);
}
