/*
 * On start, springs the object's x and y scale to 1 after 0.1 s.
 */
using UnityEngine;

public class BackButtonEffect : MonoBehaviour {
	
	void Start () {
		ScaleUp();
	}
	
	void ScaleUp()
	{
        iTween.ScaleTo(this.gameObject, iTween.Hash("x",1, "y",1,
			"time", 0.3f, "delay", 0.1f, "easetype", iTween.EaseType.spring) );
    }
}
