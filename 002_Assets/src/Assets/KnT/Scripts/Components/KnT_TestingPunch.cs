/*
 * Loops a 10-degree z punch rotation on the object, 1.5 s per cycle after a 0.8 s delay, logging
 * once at start.
 */
using UnityEngine;

public class TestingPunch : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Punch ();
	}
	
	void Punch() {
		print("DOWN");
		iTween.PunchRotation(gameObject, iTween.Hash("z", 10f, "time", 1.5f,"delay", 0.8f, "looptype", "loop"));

	}
}
