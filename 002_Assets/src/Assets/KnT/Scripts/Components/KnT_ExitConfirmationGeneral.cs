/*
 * Drives an exit-confirmation popup. The exit button quits the application. Cancel waits 0.025 s,
 * then raises the cancel-exit and close-popup events. Handlers are attached on enable and removed
 * on disable.
 */
using UnityEngine;
using System.Collections;

public class ExitConfirmationGeneral : MonoBehaviour {

	public tk2dUIItem btnExit;
	public tk2dUIItem btnCancel;

	void OnEnable () {
		btnExit.OnUp += ExitGame;
		btnCancel.OnUp += CancelExit;
	}
	
	void OnDisable () {
		btnExit.OnUp -= ExitGame;
		btnCancel.OnUp -= CancelExit;
	}

	void ExitGame() {
		Application.Quit();
	}

	void CancelExit() {
		StartCoroutine(Unpause());
	}

	IEnumerator Unpause() {
		yield return new WaitForSeconds(0.025f);

		EventsManager.OnCancelExitApp();
		UIEventsManager.OnClosePopUp();
	}

}
