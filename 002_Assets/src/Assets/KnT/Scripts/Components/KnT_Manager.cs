/*
 * Main-menu controller that routes button releases to scenes and keeps an isPause flag for the
 * Escape key. Play loads the tutorial on the first run and stage selection after that. Shop and
 * Album go through SceneManager, and Option opens the options container. Escape either opens the
 * exit confirmation or raises the close-popup event. The cancel-exit and close-option events clear
 * isPause, which is how a popup that is closed by its own buttons resets the flag.
 */
using UnityEngine;

public class Manager : MonoBehaviour {

	public tk2dUIItem btnPlay;
	public tk2dUIItem btnShop;
	public tk2dUIItem btnAlbum;
	public tk2dUIItem btnOption;
	
	public tk2dCameraAnchor upperRightAnchor;

	public GameObject optionContainer;
	public GameObject exitConfirmation;

	/// <summary>
	/// Set while the options container or the exit confirmation is open, so the next Escape closes
	/// the popup instead of opening another.
	/// </summary>
	private bool isPause;

	// Use this for initialization
	void Start () {
		isPause = false;
	}

	void OnEnable() {
		btnPlay.OnUp += GoToSelectChapter;
		btnShop.OnUp += GoToShop;
		btnAlbum.OnUp += GoToSelectAlbum;
		btnOption.OnUp += GoToOption;

		EventsManager.cancelExitAppE += Unpause;
		EventsManager.closeOptionE += OptionClosed;
	}
	
	void OnDisable() {
		btnPlay.OnUp -= GoToSelectChapter;
		btnShop.OnUp -= GoToShop;
		btnAlbum.OnUp -= GoToSelectAlbum;
		btnOption.OnUp -= GoToOption;

		EventsManager.cancelExitAppE -= Unpause;
		EventsManager.closeOptionE -= OptionClosed;
	}

	void GoToSelectChapter() {
		if(GameData.Instance.isFirst) {
			//tutorial
			GameData.Instance.UpdateIsFirst();
			// isFirst is updated and stage selection is stored as lastScene before the tutorial is
			// loaded directly by name, so later presses take the TransferScene branch.
			SceneManager.Instance.lastScene = SceneManager.SceneName.SELECTSTAGE;
			Application.LoadLevel(SceneManager.SceneName.TUTORIAL.ToString());
		} else {
			SceneManager.Instance.TransferScene(SceneManager.SceneName.SELECTSTAGE);
		}
	}

	void GoToShop() {
		SceneManager.Instance.TransferScene(SceneManager.SceneName.SHOP);
	}

	void GoToSelectAlbum() {
		SceneManager.Instance.LoadNextScene(SceneManager.SceneName.SELECTALBUM);
	}
	
	void GoToOption() {
		isPause = true;
		optionContainer.SetActive(true);
	}

	void Update() {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			// The exit box opens only when nothing is paused and TTManager reports no UI shown.
			// Any other Escape press clears isPause and asks open popups to close.
			if(!isPause && !TTManager.IsUIShown) {
				isPause = true;
				exitConfirmation.gameObject.SetActive(true);
			} else {
				isPause = false;
				UIEventsManager.OnClosePopUp();
			}
		}
	}

	void OptionClosed() {
		isPause = false;
	}

	void Unpause() {
		isPause = false;
	}

}
