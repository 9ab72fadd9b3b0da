/*
 * On each animateRayE raise, shifts the ray along local z and starts an endless rock. RotateLeft
 * and RotateRight call each other through iTween onComplete, each turning 0.085 × 360 ≈ 30.6
 * degrees over 1.25 s.
 */
using UnityEngine;

public class RayAnimation : MonoBehaviour {

	private Vector3 moveForward = new Vector3(0, 0, -1.1f);


	void OnEnable() {
		NewMainMenuAnimation.animateRayE += Animate;
	}

	void OnDisable() {
		NewMainMenuAnimation.animateRayE -= Animate;
	}

	void Animate() {
		// The shift adds up: each raise of the event moves the ray a further 1.1 along negative z.
		gameObject.transform.localPosition = gameObject.transform.localPosition + moveForward;


		// Only the object named ray_1 starts rotating positive. Every other ray starts negative,
		// so they swing in opposite directions.
		if(gameObject.name == "ray_1") {
			RotateLeft ();
		} else {
			RotateRight ();
		}
	}

	void RotateLeft() {
		iTween.RotateBy(gameObject, iTween.Hash(
			"z", 0.085f,
			"islocal", true,
			"time", 1.25f,
			"easeType", iTween.EaseType.linear,
			"onComplete", "RotateRight",
			"onCompleteTarget", gameObject
			));
	}

	void RotateRight() {
		iTween.RotateBy(gameObject, iTween.Hash(
			"z", -0.085f,
			"islocal", true,
			"time", 1.25f,
			"easeType", iTween.EaseType.linear,
			"onComplete", "RotateLeft",
			"onCompleteTarget", gameObject
			));
	}
}
