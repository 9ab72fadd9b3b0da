/*
 * Hint popup that shows the stored hint count each time it is enabled. Use does nothing unless at
 * least one hint remains; otherwise, after a short delay, it raises the use-hint event, resumes
 * through the by-event continue and closes the popup. Cancel resumes with the plain continue
 * event.
 */
using UnityEngine;
using System.Collections;

public class HintPopUp : MonoBehaviour {
	
	public tk2dUIItem btnCancel;
	public tk2dUIItem btnUseHint;
	public tk2dTextMesh txtAvailableHint;
	
	void OnEnable(){
		
		txtAvailableHint.text = GameData.Instance.hint.ToString();

		btnCancel.OnUp += CancelUseHint;
		btnUseHint.OnUp += UseHint;
	}
	
	void OnDisable(){
		btnCancel.OnUp -= CancelUseHint;
		btnUseHint.OnUp -= UseHint;
	}

	void UseHint(){
		if(GameData.Instance.hint > 0)
		{
			StartCoroutine(UseHintEnum());
		}
	}
	
	void CancelUseHint(){
		StartCoroutine(Unpause());
	}
	
	IEnumerator Unpause()
	{
		yield return new WaitForSeconds(0.025f);
		EventsManager.OnContinueGame();
		UIEventsManager.OnClosePopUp();
	}

	IEnumerator UseHintEnum(){
		yield return new WaitForSeconds(0.0001f);
		EventsManager.OnUseHint();
		EventsManager.OnContinueGameByEvent();
		UIEventsManager.OnClosePopUp();
	}
}
