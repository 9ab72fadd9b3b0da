using UnityEngine;
using System.Collections;

/// <summary>
/// Requests an interstitial on the main menu and keeps retrying while loading fails.
/// </summary>
public class InMobiMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		InmobiAd.Instance().LoadInterstitialAd(true);
	}
	
	void OnEnable(){
		
		InmobiAdAgent.OnFailedToReceiveAdInterstitial += loadAnotherInterstitialAd;
	}
	
	void OnDisable(){
		
		InmobiAdAgent.OnFailedToReceiveAdInterstitial -= loadAnotherInterstitialAd;
	}
	
	/// <summary>
	/// Each failed load starts one more delayed retry. Retries continue only while the failure
	/// event stays subscribed.
	/// </summary>
	void loadAnotherInterstitialAd (string err)
	{
		StartCoroutine(FetchAd());
	}
	
	IEnumerator FetchAd(){
		//wait for 20sec, before attempting to download add again
		yield return new WaitForSeconds(20);
		InmobiAd.Instance().LoadInterstitialAd(true);
	}
}
