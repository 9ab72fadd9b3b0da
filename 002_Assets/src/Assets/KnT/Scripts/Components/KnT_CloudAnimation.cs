/*
 * Fades the attached tk2dSprite's alpha toward full opacity over two seconds each time the object
 * is enabled, and forces its RGB to white on every frame.
 */
using UnityEngine;
using System.Collections;

public class CloudAnimation : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		StartCoroutine(FadeErrorConfirmationTo(1f, 2));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator FadeErrorConfirmationTo(float aValue, float aTime){
		float alpha = gameObject.GetComponent<tk2dSprite>().color.a;
		// t advances by deltaTime/aTime each frame, so with aTime 2 it reaches 1 after about two
		// seconds; the last frame written has t just below 1.
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime/aTime){
			Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
			gameObject.GetComponent<tk2dSprite>().color = newColor;
			yield return null;
		}
	}
}
