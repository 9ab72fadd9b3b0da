/*
 * On start, tweens this object's tk2d sprite colour from fully transparent white to opaque white
 * over one second.
 */
using UnityEngine;

public class Fade : MonoBehaviour {
	
	private readonly float fadingTime = 1f;
	private readonly Color startColor = new Color(1.0F, 1.0F, 1.0F, 0.0F);
	private readonly Color destinationColor = new Color(1.0F, 1.0F, 1.0F, 1.0F);
	
	void Start () {
		FadeIn();
	}

	private void FadeIn(){		
		// iTween calls OnColorUpdated by name on this object with each interpolated Color, and the
		// completion message names Wait on this same object.
		iTween.ValueTo(gameObject,iTween.Hash("from", startColor, 
		                                              "to", destinationColor,
		                                              "time", fadingTime,
		                                              "onupdate", "OnColorUpdated",
		                                              "onComplete", "Wait",
		                                      		  "onCompleteTarget", gameObject
		                                              ));
	}
	
	void OnColorUpdated(Color color) {
		print("FADE");
		this.gameObject.GetComponent<tk2dSprite>().color = color;
	}
}
