/*
 * Shows and hides the gameplay popups in response to events and the Escape key. Pause, exit and
 * special-item events each activate their box, and cancelling an exit hides the confirmation box
 * after 0.3 seconds. On Escape it closes the first open popup, checking the hint box, then the
 * exit confirmation, then the pause box. It pauses the game only when none of these is open.
 */
using UnityEngine;
using System.Collections;

public class PauseManager : MonoBehaviour {
	
	public GameObject pauseBox;
	public GameObject exitConfirmationBox;
	public GameObject specialItemNotif;
	public GameObject useHintBox;
	public static tk2dSprite specialItem;
	
	void OnEnable(){
		EventsManager.pauseGameE +=PauseGame;
		EventsManager.exitGameplayE += ExitGameplay;
		EventsManager.cancelExitGameplayE += CancelExitGame;
		EventsManager.specialItemE += ShowSpecialItemNotif;
	}
	
	void OnDisable(){
		EventsManager.pauseGameE -=PauseGame;
		EventsManager.exitGameplayE -= ExitGameplay;
		EventsManager.cancelExitGameplayE -= CancelExitGame;
		EventsManager.specialItemE -= ShowSpecialItemNotif;
	}

	void ShowSpecialItemNotif()
	{
		specialItemNotif.SetActive(true);
	}

	void PauseGame(){
		pauseBox.SetActive(true);
	}
	
	void ContinueGame(){
	}
	
	void ExitGameplay(){
		exitConfirmationBox.SetActive(true);		
	}
	
	void CancelExitGame(){
		print("cancel exit game");
		StartCoroutine(DeactivateExitConfirmation());
	}
	
	IEnumerator WaitToContinue()
	{
		yield return new WaitForSeconds(0.3f);
		UIEventsManager.OnClosePopUp();
		EventsManager.OnContinueGame();
	}

	IEnumerator DeactivateExitConfirmation()
	{
		yield return new WaitForSeconds(0.3f);
		exitConfirmationBox.SetActive(false);
	}
	
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(useHintBox.activeSelf == true)
			{
				EventsManager.OnContinueGame();
				UIEventsManager.OnClosePopUp();
			}
			else if(exitConfirmationBox.activeSelf == true)
			{
				exitConfirmationBox.SetActive(false);
			}
			else if(pauseBox.activeSelf == true)		
			{
				print("CONTINUE GAME PAUSE MANAGER");
				EventsManager.OnContinueGame();
				UIEventsManager.OnClosePopUp();
			}
			else
			{
				// Pausing happens only when the shared flag says the game isn't paused already.
				// The flag is set here before the pause event is raised.
				if(!_GameController.isPause)
				{
					_GameController.isPause=true;
					EventsManager.OnPauseGame();
				}
			}
		}
	}
}
