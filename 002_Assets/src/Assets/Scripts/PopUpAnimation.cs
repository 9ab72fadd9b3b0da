/*
 * Slides popUpBox in from above each time this object is enabled, and tweens it upward out of view
 * when disabled.
 */
using UnityEngine;

public class PopUpAnimation : MonoBehaviour
{
	public GameObject popUpBox;
	public GameObject popUpMask;
	
	Vector3 distance = new Vector3(0, 6, 0);
	Vector3 defaultBoxPosition = new Vector3();
	
	void OnEnable(){
		print("OnEnable Function Called");
		
		AnimatePopUpEnter(popUpBox, popUpMask);
	}
	
	void OnDisable(){
		AnimatePopUpExit(popUpBox, popUpMask);
	}
	
	void AnimatePopUpEnter(GameObject box, GameObject mask){
		// The box is shifted 6 world units up first, so the 0.3 second tween to local y 0 slides
		// it down into place.
		box.transform.position += distance;
		
		iTween.MoveTo(box, iTween.Hash("y", 0, "islocal", true, "time", 0.3f, "EaseType", iTween.EaseType.easeOutCubic));
		
	}
	
	void AnimatePopUpExit(GameObject box, GameObject mask){
		
		iTween.MoveTo(box, iTween.Hash("y", 10, "islocal", true, "time", 0.3f, "EaseType", iTween.EaseType.easeInCubic));
		
	}
	
}
