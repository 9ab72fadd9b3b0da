/*
 * Notification that shows the stage's special item icon with text, fades in, holds, fades out and
 * then deactivates itself. Awake loads the current stage's sprite collection, sets the special
 * item sprite, places and rescales it, and starts the sequence. The steps chain through callbacks:
 * FadeIn's completion calls Wait, whose coroutine calls FadeOut after 1.5 seconds, and FadeOut's
 * completion calls CloseNotif. The whole run takes 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class SpecialItemNotif : MonoBehaviour {
	
	readonly float waitTime = 1.5f;
	readonly float fadingTime = 0.5f;
	readonly Color startColor = new Color(1f,1f,1f,0f);
	readonly Color destinationColor = new Color(1f,1f,1f,1f);
	public tk2dTextMesh txtNotif;
	public tk2dSprite sprite;
	Vector3 spritePos = new Vector3(-2.5f,0f,6f);
	Vector2 spriteSize = new Vector2(0.5f,0.5f);
	
	void Awake () {
		
		tk2dSpriteCollectionData sprCol = Resources.Load("SpriteCollection/"+StageData.Instance.currentStage.info.spriteCollectionName, typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
		
		this.sprite.SetSprite(sprCol,Stages.specialItemSprite);
		
		Vector2 size = Util.Instance.RescaleIcon(this.sprite,this.spriteSize);
		
		sprite.transform.localPosition = this.spritePos;
		
		// The x and y from RescaleIcon become the local scale, with z fixed at 1.
		this.sprite.transform.localScale = new Vector3(size.x,size.y,1f);
		
		Init();
	}
	
	void Init () {
		
		// All three parts start as transparent white, so nothing is visible before the first tween
		// update.
		this.txtNotif.color = startColor;
		this.gameObject.GetComponent<tk2dSprite>().color = startColor;
		this.sprite.color = startColor;
		
		FadeIn();
	}
	
	void FadeIn(){
		iTween.ValueTo(gameObject,iTween.Hash("from", startColor, 
		                                              "to", destinationColor,
		                                              "time", fadingTime,
		                                              "onupdate", "OnColorUpdated",
		                                              "onComplete", "Wait",
		                                              "onCompleteTarget", gameObject
		                                              ));
	}
	
	void Wait(){
		
		StartCoroutine(WaitingCoroutine());
	}

	void FadeOut(){
		iTween.ValueTo(gameObject,iTween.Hash("from", destinationColor, 
		                                              "to", startColor,
		                                              "time", fadingTime,
		                                              "onupdate", "OnColorUpdated",
		                                              "onComplete", "CloseNotif",
		                                              "onCompleteTarget", gameObject
		                                              ));

	}
	
	IEnumerator WaitingCoroutine()
	{
		yield return new WaitForSeconds(waitTime);

		FadeOut();
	}

	void CloseNotif(){
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// The same colour goes to the text, this object's own sprite and the item sprite, so all three
	/// fade together.
	/// </summary>
	void OnColorUpdated(Color color) {
		this.txtNotif.color = color;
		this.gameObject.GetComponent<tk2dSprite>().color = color;
		this.sprite.color = color;
	}
}
