/*
 * Logs in a fixed player on start and draws two buttons, one opening the rewards catalogue and one
 * sending a fixed event.
 */
using UnityEngine;

public class GimmieTestController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GimmieBinding.Login ("sampleplayer0001");
	}
	
	void OnGUI(){
		if(GUI.Button(new Rect(100, 100, 800, 120), "ShowGimmieReward")) {
			print("ShowGimmieReward");
			GimmieBinding.ShowGimmieRewardsCatalogue ();
		}
		
		if(GUI.Button(new Rect(100, 300, 800, 120), "TriggerGimmieEvent")) {
			print("TriggerGimmieEvent");
			GimmieBinding.TriggerGimmieEvent ("did_get_10k_multiplier");
		}
	}

}
