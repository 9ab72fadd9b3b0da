/*
 * Use-heart confirmation popup. On enable it shows the current stage's title when
 * LevelCompleteManager.isReplay is set and the next stage's title otherwise, then wires its
 * buttons. Play raises the use-heart event and Cancel the cancel event; each then closes the
 * popup.
 */
using UnityEngine;

public class UseEnergyNextChapter : MonoBehaviour {

	public GameObject btnCancel;
	public GameObject btnPlay;

	public tk2dTextMesh txtStageName;

	void OnEnable () {
		if(LevelCompleteManager.isReplay) {
			txtStageName.text = StageData.Instance.currentStage.info.title;
		} else {
			txtStageName.text = StageData.Instance.nextStage.info.title;
		}
        
		btnCancel.GetComponent<tk2dUIItem>().OnUp += CancelPlayGame;
		btnPlay.GetComponent<tk2dUIItem>().OnUp += GoToStage;
	}
	
	void OnDisable () {
		btnCancel.GetComponent<tk2dUIItem>().OnUp -= CancelPlayGame;
		btnPlay.GetComponent<tk2dUIItem>().OnUp -= GoToStage;
	}

	void CancelPlayGame() {
		EventsManager.OnCancelUseHeart();
		UIEventsManager.OnClosePopUp();
	}

	void GoToStage() {
		EventsManager.OnUseHeart();
		UIEventsManager.OnClosePopUp();
	}
	
}
