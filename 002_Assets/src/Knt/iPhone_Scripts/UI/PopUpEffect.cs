/*
 * Animates a popup in when the object is enabled and out when UIEventsManager's close-popup event
 * fires. Showing fades the background sprite from transparent to opaque grey and slides the
 * container to local y 0. Hiding reverses both over 0.3 s and then deactivates the object, which
 * also unsubscribes it from the event.
 */
using UnityEngine;

public class PopUpEffect : MonoBehaviour {
	
	public GameObject container;
	public tk2dSprite background;
	
	private readonly Color startColor 		= new Color(0.25f, 0.25f, 0.25f, 0.0f);
	private readonly Color destinationColor = new Color(0.25f, 0.25f, 0.25f, 1.0f);
	private readonly float animTime = 0.3f;
	
	private const int startingYPos 		= 6;
	private const int destinationYPos 	= 0;
	
	void Awake()
	{
		
	}
	
	void OnEnable()
	{
		ShowPopUp();
		UIEventsManager.closePopUpE += HidePopUp;
	}
	
	void OnDisable()
	{
		UIEventsManager.closePopUpE -= HidePopUp;
	}

	void ShowPopUp()
	{
		print ("SHOW POP UP!");
		FadeIn();
		
		iTween.MoveTo(container,
			iTween.Hash("y", destinationYPos, "islocal",true, "time", animTime, "easetype", "easeOutCubic"));
	}
	
	void HidePopUp()
	{
		print ("HIDE POP UP!");
		FadeOut();
		
        // iTween looks up "DeactivateGameObject" and "OnColorUpdated" by name on this object, so
        // renaming either method silently breaks the animation.
        iTween.MoveTo(container,
			iTween.Hash("y", startingYPos, "islocal",true, "time", animTime, "easetype", "easeInCubic",
            "oncomplete", "DeactivateGameObject", "oncompletetarget", this.gameObject));
	}
	
	void FadeIn()
	{
		iTween.ValueTo(this.gameObject,
			iTween.Hash("from", startColor, "to", destinationColor, "time", animTime, "onupdate", "OnColorUpdated"));
	}
	
	void FadeOut()
	{
		iTween.ValueTo(this.gameObject,
			iTween.Hash("from", destinationColor, "to", startColor, "time", animTime, "onupdate", "OnColorUpdated"));
	}
	
	void OnColorUpdated(Color color)
	{
		background.color = color;
	}
	
	void DeactivateGameObject()
	{
		this.gameObject.SetActive(false);
	}
}
