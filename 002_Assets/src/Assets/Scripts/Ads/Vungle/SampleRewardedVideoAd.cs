using UnityEngine;

public class VungleAdListener : MonoBehaviour 
{
	public bool debug = true;
	
	/// <summary>
	/// Static, so it is shared by every VungleAdListener; once set, each later instance destroys
	/// itself in Awake and only the first one survives scene loads.
	/// </summary>
	private static bool _instanceFound = false;
	
	private void Awake()
	{
		if(_instanceFound == true)
		{
			Destroy(gameObject);
			return;
		}
		
		//This is the first instance of the AdManager so set the bool
		_instanceFound = true;

		//Set the values inside of the singleton
		DontDestroyOnLoad(this);
		
		VungleAd vungle  = VungleAd.Instance();
	}
	
	void OnEnable()
	{
		// Paired with the removals in OnDisable so a disabled or destroyed listener drops off
		// these static events.
		VungleAdAgent.OnAdStarted += OnAdStarted;
		VungleAdAgent.OnAdEnded += OnAdEnded;
		VungleAdAgent.OnAdViewed += OnAdViewed;
	}
	
	void OnDisable()
	{
		VungleAdAgent.OnAdStarted -= OnAdStarted;
		VungleAdAgent.OnAdEnded -= OnAdEnded;
		VungleAdAgent.OnAdViewed -= OnAdViewed;
	}
	
	//Called when the Ad begins (not our responsibility to create the Ad)
	void OnAdStarted()
	{
		if(debug)
			Debug.Log(this.GetType() + " - OnAdStarted() Fired.");
	}
	
	//Called when the Ad has ended
	void OnAdEnded()
	{
		if(debug)
			Debug.Log(this.GetType() + " - OnAdEnded() Fired.");
	}
	
	//"watchedSeconds" will show you how long the user viewed.
	//"totalAdSeconds" will show you how long the Ad was.
	void OnAdViewed(double watchedSeconds, double totalAdSeconds)
	{
		if(debug)
			Debug.Log(this.GetType() + " - OnAdViewed() Fired. watchedSeconds: " + watchedSeconds + ", totalAdSeconds: " + totalAdSeconds);
	}
}
