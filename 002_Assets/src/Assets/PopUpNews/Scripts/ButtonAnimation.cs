/*
 * Animates the level-complete buttons in two phases once the score animation ends. The next button
 * slides to its resting y, and after that slide's duration the other three buttons scale to full
 * size, with the album button's tween raising the button-animation-finished event. A stop event
 * cancels the tweens and snaps the buttons to their end state.
 */
using UnityEngine;

public class ButtonAnimation : MonoBehaviour {

	public GameObject btnNext;
	public GameObject btnSelectChapter;
	public GameObject btnAlbum;
	public GameObject btnReplay;
	
	private readonly Vector3 btnChapterPos = new Vector3(2.5f, -2.6f, 0);
	/// <summary>
	/// Resting local position of the next button; its y equals yPosition, so the snap in
	/// StopButtonAnimation ends where the slide would.
	/// </summary>
	private readonly Vector3 btnNextPos = new Vector3(0, -2.6f, 0);
	private readonly Vector3 btnAlbumPos = new Vector3(-2.5f, -2.6f, 0);
	
	private readonly float yPosition = -2.6f;
	/// <summary>
	/// Slide time of the next button, also used as the delay on the three scale tweens, so scaling
	/// starts as the slide ends: 0.5 s slide plus 0.5 s scale, 1 s in total.
	/// </summary>
	private readonly float buttonAnimTime = .5f;
	
	void OnEnable(){
		UIEventsManager.lvComplete_ScoreAnimFinishedE += StartButtonAnimation;
		UIEventsManager.lvComplete_StopAllAnimationE += StopButtonAnimation;
	}
	
	void OnDisable(){
		UIEventsManager.lvComplete_ScoreAnimFinishedE -= StartButtonAnimation;
		UIEventsManager.lvComplete_StopAllAnimationE -= StopButtonAnimation;
	}
	
	void StartButtonAnimation(){
		iTween.MoveTo(btnNext, iTween.Hash("y", yPosition, "islocal", true, "time", buttonAnimTime, "easetype", iTween.EaseType.linear));
		
		iTween.ScaleTo(btnAlbum, iTween.Hash("x", 1, "y", 1, "islocal", false, "time", .5f, "delay", buttonAnimTime, "easeType", iTween.EaseType.linear, "onComplete", "AnimFinish", "onCompleteTarget", gameObject));
		iTween.ScaleTo(btnSelectChapter, iTween.Hash("x", 1, "y", 1, "islocal", false, "time", .5f, "delay", buttonAnimTime, "easeType", iTween.EaseType.linear));
		iTween.ScaleTo(btnReplay, iTween.Hash("x", 1, "y", 1, "islocal", false, "time", .5f, "delay", buttonAnimTime, "easeType", iTween.EaseType.linear));
	}

	void AnimFinish(){
		UIEventsManager.OnLvComplete_ButtonAnimFinished();
	}

	void StopButtonAnimation(){
		Vector3 newScale = new Vector3(1,1,1);
		print("stop button animation");
		iTween.Stop(gameObject);
		// The snap runs only while some tween is still active anywhere in the scene, as
		// iTween.Count covers all tweens.
		if(iTween.Count() > 0){
		
		iTween.Stop(btnNext);
		iTween.Stop(btnSelectChapter);
		iTween.Stop(btnAlbum);
		iTween.Stop(btnReplay);
		btnNext.transform.localPosition = btnNextPos;
		btnSelectChapter.transform.localScale = newScale;
		btnAlbum.transform.localScale = newScale;
		btnReplay.transform.localScale = newScale;
		
		}
	}
}
