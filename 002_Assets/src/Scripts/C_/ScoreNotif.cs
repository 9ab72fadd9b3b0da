/*
 * Floating label that shows the last action's score. Awake sets the text and works out the
 * targets. PlayEffect then runs three one-second iTween animations at once: it halves the scale
 * from 1, moves the label down by 0.5 and fades the text to transparent. When the fade completes
 * it destroys the whole object, so each label is used once.
 */
using UnityEngine;

public class ScoreNotif : MonoBehaviour {

	Vector3 newPosition;
	Vector3 newScale;
	Color destinationColor;
	public Color startColor;
	float time;
	
	void Awake () {

		time = 1f;

		this.gameObject.GetComponent<tk2dTextMesh>().text = ScoreManager.Instance.lastActionScore.ToString();

		newPosition = this.gameObject.transform.position;
		newPosition.y-=0.5f;
		
		this.gameObject.transform.localScale = new Vector3(1f,1f,1f);
		
		newScale = new Vector3 (0.5f,0.5f, 0.5f);	
		
		// The fade target keeps startColor's RGB and only drops alpha to zero, so the text fades
		// without changing hue.
		destinationColor = startColor;
		destinationColor.a = 0f;
	}

	public void PlayEffect()
	{
		print("play effect");

		ScaleText();
		
		MoveText();
		FadeText();
	}
	
	void FadeText(){
		
		iTween.ValueTo(gameObject,iTween.Hash("from", startColor, 
		                                              "to", destinationColor,
		                                              "time", time,
		                                              "onupdate", "OnColorUpdated",
		                                              "onComplete", "HideObject",
		                                              "onCompleteTarget", gameObject
		                                              ));
	}

	void HideObject(){
		Destroy(this.gameObject);
	}
	
	void OnColorUpdated(Color color) {
		
		this.gameObject.GetComponent<tk2dTextMesh>().color = color;
	}
	
	
	void ScaleText(){
		iTween.ScaleTo(gameObject,iTween.Hash(
			"x",newScale.x,
			"y",newScale.y,
			"time",time,
			"easeType",iTween.EaseType.linear
			));
	}

	void MoveText(){
		iTween.MoveTo(gameObject,iTween.Hash(
			"x",newPosition.x,
			"y",newPosition.y,
			"time",time,
			"easetype",iTween.EaseType.linear
			));
	}
}
