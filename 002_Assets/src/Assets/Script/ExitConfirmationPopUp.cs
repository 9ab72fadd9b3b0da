/*
 * Wires the popup's buttons while it is enabled: back raises the cancel-exit event, and quit
 * transfers to the stage-select scene.
 */
using UnityEngine;

public class ExitConfirmationPopUp : MonoBehaviour {
	
	public tk2dUIItem btnBack;
	public tk2dUIItem btnQuit;
	
	void OnEnable(){
		btnBack.OnUp += CancelExitGame;
		btnQuit.OnUp += ExitGame;
	}
	
	void OnDisable(){
		btnBack.OnUp -= CancelExitGame;
		btnQuit.OnUp -= ExitGame;
	}
	
	void CancelExitGame(){
		EventsManager.OnCancelExitGameplay();
	}
	
	void ExitGame(){
		print("exit game");

		SceneManager.Instance.TransferScene(SceneManager.SceneName.SELECTSTAGE);
	}
}
