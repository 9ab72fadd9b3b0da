/*
 * Closes the popup through UIEventsManager when its OK button is released.
 */
using UnityEngine;

public class NotificationBox : MonoBehaviour {
	
	public tk2dUIItem btnOk;
	
	void OnEnable () {
		btnOk.OnUp += CloseBox;
	}
	
	void OnDisable() {
		btnOk.OnUp -= CloseBox;
	}
	
	void CloseBox () {
		UIEventsManager.OnClosePopUp();
	}
}
