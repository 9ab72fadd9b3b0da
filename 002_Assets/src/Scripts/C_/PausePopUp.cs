/*
 * Pause popup that fills in the items-left count (missing minus found) and the session score. It
 * does this on Awake and again on every enable, so the numbers are current each time the popup
 * reappears. Back resumes the game after 0.025 seconds and closes the popup; quit raises the
 * exit-gameplay event.
 */
using UnityEngine;
using System.Collections;

public class PausePopUp : MonoBehaviour {
	
	public tk2dUIItem btnBack;
	public tk2dUIItem btnQuit;
	public tk2dTextMesh txtItemLeft;
	public tk2dTextMesh txtScore;

	void OnEnable(){

		this.txtItemLeft.text = (Stages.numOfMissingItems-Stages.itemFound).ToString()+" ";

		txtScore.text = ScoreManager.Instance.ScorePerSession.ToString()+" pts";

		btnBack.OnUp += ResumeGame;
		btnQuit.OnUp += ExitGame;
	}
	
	void OnDisable(){
		
		btnBack.OnUp -= ResumeGame;
		btnQuit.OnUp -= ExitGame;
	}

	void Awake(){
		this.txtItemLeft.text = (Stages.numOfMissingItems-Stages.itemFound).ToString()+" ";

		txtScore.text = ScoreManager.Instance.ScorePerSession.ToString()+" pts";
	}
	
	void ResumeGame(){
		print("RESUME GAME");
		StartCoroutine(Unpause());
	}
	
	void ExitGame(){
		EventsManager.OnExitGameplay();
	}
	
	IEnumerator Unpause()
	{
		yield return new WaitForSeconds(0.025f);
		EventsManager.OnContinueGame();
		UIEventsManager.OnClosePopUp();
	}
}
