// Stand-in for the InMobi interstitial-ad plugin (InmobiAd / InmobiAdAgent): no ad network is reached, so every
// ad request reports that no ad is available, and there is never an ad to show.
using System;

public class InmobiAdAgent
{
	public static event Action OnPresentScreenInterstitial;
	public static event Action OnDismissScreenInterstitial;
	public static event Action<string> OnFailedToReceiveAdInterstitial;

	internal static void FailedToReceiveAdInterstitial(string error)
	{
		if (OnFailedToReceiveAdInterstitial != null) OnFailedToReceiveAdInterstitial(error);
	}
}

public class InmobiAd
{
	private static InmobiAd instance;

	public static InmobiAd Instance()
	{
		if (instance == null) instance = new InmobiAd();
		return instance;
	}

	public void LoadInterstitialAd(bool isTestMode)
	{
		InmobiAdAgent.FailedToReceiveAdInterstitial("No ad available");
	}

	public void ShowInterstitialAd()
	{
		// only a loaded ad is shown (OnPresentScreenInterstitial, then OnDismissScreenInterstitial); none ever loads
	}
}
