/*
 * Chooses the first scene from a stored day and month and a don't-show-today flag. A new day
 * resets the daily hint flag. If the flag is set, the news pop-up opens only on a new day,
 * otherwise the main menu opens; if unset, today is stored and the pop-up opens.
 */
using UnityEngine;
using System;

public class IntersectionController : MonoBehaviour {

	/// <summary>
	/// Only day and month are compared, so the same date in another year counts as the same day.
	/// </summary>
	int todayDay;
	int todayMonth;

	// Use this for initialization
	void Start () {
		todayDay = DateTime.Now.Day;
		todayMonth = DateTime.Now.Month;

		Debug.Log("todayDay = " + todayDay+ " todayMonth = " + todayMonth);
		Debug.Log("lastCheckedDay = " + PopUpNewsGameData.Instance.lastCheckedDay+ " lastCheckedMonth = " + PopUpNewsGameData.Instance.lastCheckedMonth);
		// The hint check must run first: CheckNextScene overwrites the stored date it compares
		// against.
		CheckDailyHintAvailable();
		CheckNextScene();
	}

	void CheckDailyHintAvailable(){
		if(PopUpNewsGameData.Instance.lastCheckedDay != todayDay || PopUpNewsGameData.Instance.lastCheckedMonth != todayMonth){
			PopUpNewsGameData.Instance.isCheckedDailyHint = false;
			EventsManager.DataSaveData();
		}
	}

	void CheckNextScene(){
		if(PopUpNewsGameData.Instance.isCheckedDontShowToday){
			if(PopUpNewsGameData.Instance.lastCheckedDay != todayDay || PopUpNewsGameData.Instance.lastCheckedMonth != todayMonth){
				Debug.Log("different day");
				SetNewCheckedDate();
				Application.LoadLevel("PopUpNews");
			}else{
				Debug.Log("same day");
				Application.LoadLevel("MainMenu");
			}
		}else{			
			PopUpNewsGameData.Instance.lastCheckedDay = todayDay;
			PopUpNewsGameData.Instance.lastCheckedMonth = todayMonth;
			EventsManager.DataSaveData();
			Debug.Log("directly go to PopUp News");
			Application.LoadLevel("PopUpNews");

		}
	}

	void SetNewCheckedDate(){
		PopUpNewsGameData.Instance.lastCheckedDay = todayDay;
		PopUpNewsGameData.Instance.lastCheckedMonth = todayMonth;
		PopUpNewsGameData.Instance.isCheckedDailyHint = false;
		EventsManager.DataSaveData();
	}
}
