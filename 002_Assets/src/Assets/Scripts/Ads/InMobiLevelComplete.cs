/*
 * Plays an interstitial ad once on Start and uses AdCollider as a blocker while the ad is on
 * screen. Present and dismiss events turn it on and off, and each dismissal requests a fresh
 * interstitial.
 */
using UnityEngine;

public class InMobiLevelComplete : MonoBehaviour {

		
	void Start () {
	
		// Starts hidden so nothing is blocked until the present event fires.
		AdCollider.SetActive(false);

		Debug.Log("showing previously downloaded popup ad");
		InmobiAd.Instance().ShowInterstitialAd();
	}
	
	void OnEnable(){
		InmobiAdAgent.OnPresentScreenInterstitial += ActivateCollider;
		InmobiAdAgent.OnDismissScreenInterstitial += DeactivateCollider;
	}
	
	void OnDisable(){
		InmobiAdAgent.OnPresentScreenInterstitial -= ActivateCollider;
		InmobiAdAgent.OnDismissScreenInterstitial -= DeactivateCollider;
	}
	
	void ActivateCollider(){
		AdCollider.SetActive(true);
	}
	
	void DeactivateCollider(){
		AdCollider.SetActive(false);
		InmobiAd.Instance().LoadInterstitialAd(true);
	}
	public GameObject AdCollider;
}
