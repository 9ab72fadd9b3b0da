/*
 * When btnVideo is released, asks VungleAd whether a video is ready and plays it if so; otherwise
 * it only logs.
 */
using UnityEngine;

public class VungleAdTest : MonoBehaviour {

	void OnEnable(){
		btnVideo.OnUp += ShowVideo;
	}
	
	void OnDisable(){
		btnVideo.OnUp -= ShowVideo;
	}
	
	void ShowVideo() {
		print("trying to show video");
		videoIsAvailable = VungleAd.Instance().IsVideoAvailable();
		if (videoIsAvailable)
		{
		        // Play vungle ad
		    Debug.Log("video is available");
		    VungleAd.Instance().PlayInterstitialAd();
		}
		else
		{
		        // Ad not available
		    Debug.Log("Video is not available");
		}
	}
	
	public tk2dUIItem btnVideo;
	
	/// <summary>
	/// Set on each tap from the availability check and read only in the same call.
	/// </summary>
	private bool videoIsAvailable;
	
	
}
