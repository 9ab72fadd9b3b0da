/*
 * Bounces the object between its starting local y and one unit above, forever. BounceDown and
 * BounceUp schedule each other through iTween onComplete, and each leg logs UP or DOWN.
 */
using UnityEngine;

public class TestingBounce : MonoBehaviour {

	private float destinationY;
	private float sourceY;

	// Use this for initialization
	void Start () {
		sourceY = gameObject.transform.localPosition.y;
		destinationY = sourceY + 1;
		// The first leg moves to sourceY, where the object already is, so nothing visibly moves
		// until the 0.6 s rise after 0.8 s.
		BounceDown();
	}
	
	void BounceUp() {
		print("UP");
		iTween.MoveTo (gameObject, iTween.Hash (
			"y", destinationY,
			"islocal", true,
			"time", .6f,
			"easeType", iTween.EaseType.linear,
			"onComplete", "BounceDown",
			"onCompleteTarget", gameObject
			));
	}

	void BounceDown() {
		print("DOWN");
		iTween.MoveTo (gameObject, iTween.Hash (
			"y", sourceY,
			"islocal", true,
			"time", .8f,
			"easeType", iTween.EaseType.spring,
			"onComplete", "BounceUp",
			"onCompleteTarget", gameObject
			));
	}
}
