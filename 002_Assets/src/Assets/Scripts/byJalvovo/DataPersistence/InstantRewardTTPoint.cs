/*
 * Shows a reward notice and triggers the matching events whenever EventsManager raises
 * add_KnT_TicketE; it listens only while enabled.
 */
using UnityEngine;

public class InstantRewardTTPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// The notice stays hidden until a reward arrives.
		getRewardNotif.SetActive(false);
		
	}
	
	void OnEnable(){
		EventsManager.add_KnT_TicketE += GiveRewards;
	}
	
	void OnDisable(){
		EventsManager.add_KnT_TicketE -= GiveRewards;
	}
	
	void GiveRewards () {
		
		Debug.Log("GIVE REWARD FUNCTION CALLED");
		
		getRewardNotif.SetActive(true);
		Debug.Log("did_get_IR_ called event");
		
		// Sends the reward event by its name string, then records it through EventsManager.
		GimmieBinding.TriggerGimmieEvent("did_get_instantreward_knt");
		
		Debug.Log("Flurry Instant Reward");
		
		//track if player gets the reward on flurry
		EventsManager.InstantReward();
		
	}
	
	/// <summary>
	/// Shows the notice from GameData's saved flag without sending either event.
	/// </summary>
	void CheckReward(){
		if (GameData.Instance.getInstantReward == true){
			getRewardNotif.SetActive(true);
		}
	}
	
	
	
	public GameObject getRewardNotif;
}
