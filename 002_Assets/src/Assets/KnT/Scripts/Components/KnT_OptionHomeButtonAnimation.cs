/*
 * Springs the object up to scale 1 over 0.3 s after a 0.3 s delay each time it is enabled. While
 * it is enabled, each close-popup event springs it down to zero.
 */
using UnityEngine;

public class OptionHomeButtonAnimation : MonoBehaviour {

	void OnEnable() {
		ScaleUp();
		UIEventsManager.closePopUpE += ScaleDown;
	}
	
	void OnDisable() {
		UIEventsManager.closePopUpE -= ScaleDown;
	}

	void ScaleUp() {
		iTween.ScaleTo(gameObject, iTween.Hash(
						"x", 1,
						"y", 1,
						"time", 0.3f,
						"delay", 0.3f,
						"easeType", iTween.EaseType.spring
						));
	}

	void ScaleDown() {
		iTween.ScaleTo(gameObject, iTween.Hash(
						"x", 0,
						"y", 0,
						"time", 0.28f,
						"easeType", iTween.EaseType.spring
						));
	}
}
