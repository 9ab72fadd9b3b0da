// Stand-in for the Vungle video-ad plugin (VungleAd / VungleAdAgent): no ad network is reached, so no video is
// ever available and nothing is played.
using System;

public class VungleAdAgent
{
	public static event Action OnAdStarted;
	public static event Action OnAdEnded;
	public static event Action<double, double> OnAdViewed;
}

public class VungleAd
{
	private static VungleAd instance;

	public static VungleAd Instance()
	{
		if (instance == null) instance = new VungleAd();
		return instance;
	}

	public bool IsVideoAvailable()
	{
		return false;
	}

	public void PlayInterstitialAd()
	{
		// plays the cached video (OnAdStarted, OnAdViewed, OnAdEnded); none is ever cached
	}
}
