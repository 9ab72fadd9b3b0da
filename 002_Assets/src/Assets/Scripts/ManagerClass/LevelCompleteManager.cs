/*
 * Level-complete screen controller. Buttons lead to the next stage, stage selection, the album or
 * a replay. Next and Replay pass a heart check that opens either the use-energy or the no-energy
 * box. The static isReplay flag, set before the box opens, is read by the confirmation popup for
 * its title and by GoToGame on the use-heart event to pick replay or next stage. One background
 * tap skips running animations, and Escape closes the first open box or returns to stage
 * selection.
 */
using UnityEngine;

public class LevelCompleteManager : MonoBehaviour {

	public tk2dUIItem btnNext;
	public tk2dUIItem btnSelectChapter;
	public tk2dUIItem btnAlbum;
	public tk2dUIItem btnReplay;
	public tk2dUIItem background;

	public GameObject newItemIcon;
	public GameObject noEnergyConfirmationBox;
	public GameObject useEnergyConfirmationBox;
	public GameObject paidItemNotificationBox;
	public GameObject getRewardNotif;

	/// <summary>
	/// True from Start until the first background tap or the button-animation-finished event, so
	/// StopAllAnimation acts at most once.
	/// </summary>
	private bool onAnim;
	/// <summary>
	/// Static so UseEnergyNextChapter can read it without a reference. Start clears it for each new
	/// screen.
	/// </summary>
	public static bool isReplay;

	void OnEnable() {
		EventsManager.useHeartE += GoToGame;
		UIEventsManager.lvComplete_ButtonAnimFinishedE += UpdateAnimState;

		background.OnUp += StopAllAnimation;

		btnNext.OnUp += Next;
		btnSelectChapter.OnUp += GoToSelectChapter;
		btnAlbum.OnUp += GoToAlbum;
		btnReplay.OnUp += ReplayGame;
		EventsManager.add_KnT_TicketE += GiveRewards;
	}

	void OnDisable() {
		EventsManager.useHeartE -= GoToGame;
		UIEventsManager.lvComplete_ButtonAnimFinishedE -= UpdateAnimState;

		background.OnUp -= StopAllAnimation;

		btnNext.OnUp -= Next;
		btnSelectChapter.OnUp -= GoToSelectChapter;
		btnAlbum.OnUp -= GoToAlbum;
		btnReplay.OnUp -= ReplayGame;
		EventsManager.add_KnT_TicketE -= GiveRewards;
	}

	// Use this for initialization
	void Start () {
		isReplay = false;
		onAnim = true;
		EventsManager.OnMusic_PlayUIBgm();
		EventsManager.OnSound_LevelComplete();
	}

	void ReplayGame() {
		isReplay = true;
		ShowConfirmationBox();
	}

	void GoToAlbum() {
		SceneManager.Instance.LoadNextScene(SceneManager.SceneName.SELECTALBUM);
	}

	void GoToSelectChapter() {
		SceneManager.Instance.TransferScene(SceneManager.SceneName.SELECTSTAGE);
	}

	void Next() {
		isReplay = false;

		Stage next = StageData.Instance.nextStage;
		// The paid check comes first: a stage that is not free and not purchased shows the notice
		// even if available. A free or purchased stage that is unavailable goes to stage
		// selection.
		if(!next.isFree && !GameData.Instance.specialLevelPurchased) {
			paidItemNotificationBox.SetActive (true);
		} else if(StageData.Instance.IsNextStageAvailable()) {
			ShowConfirmationBox ();
		} else {
			SceneManager.Instance.TransferScene(SceneManager.SceneName.SELECTSTAGE);
		}
	}

	void ShowConfirmationBox() {
		if(GameData.Instance.IsHeartAvailable()) {
			useEnergyConfirmationBox.SetActive(true);
		} else {
			noEnergyConfirmationBox.SetActive(true);
		}
	}

	//event call goto game
	void GoToGame() {
		//if replay
		if(isReplay) {
			EventsManager.OnReplayGame();
		} else {
			EventsManager.OnGoToNextStage();
		}
	}

	void StopAllAnimation() {
		if(onAnim) {
			onAnim = false;
			UIEventsManager.OnLvComplete_StopAllAnimation();
			iTween.Stop(gameObject);
			// Stopping tweens would leave the reward notice part-scaled, so its scale is set
			// straight to 1.
			StopAnimateJapanTicketNotif ();
		}
	}

	void Update() {
		if(Input.GetKeyUp(KeyCode.Escape) && !TTManager.IsUIShown) {
			// Only one box closes per press, checked in this order. With none open, Escape leaves
			// the scene, unless TTManager reports its UI shown.
			if(useEnergyConfirmationBox.activeSelf) {
				useEnergyConfirmationBox.SetActive(false);
			} else if(noEnergyConfirmationBox.activeSelf) {
				noEnergyConfirmationBox.SetActive(false);
			} else if(paidItemNotificationBox.activeSelf) {
				paidItemNotificationBox.SetActive(false);
			} else {
				SceneManager.Instance.TransferScene(SceneManager.SceneName.SELECTSTAGE);
			}
		}
	}

	void UpdateAnimState() {
		onAnim = false;
	}

	void GiveRewards() {
		Debug.Log("GIVE REWARD FUNCTION CALLED");
		getRewardNotif.SetActive (true);
		AnimateJapanTicketNotif ();
		Debug.Log("did_get_IR_ called event");
		// Sends the named reward event to GimmieBinding, then raises the InstantReward event.
		GimmieBinding.TriggerGimmieEvent("did_get_instantreward_knt");

		Debug.Log ("Flurry Instant Reward");
        EventsManager.InstantReward();
	}

	void AnimateJapanTicketNotif() {
		// Scales the notice from its scene scale to 1 over 0.5 s after a 0.5 s delay. A background
		// tap ends this early through StopAnimateJapanTicketNotif.
		iTween.ScaleTo(getRewardNotif, iTween.Hash(
			"x", 1,
			"y", 1,
			"islocal", false,
			"time", 0.5f,
			"delay", 0.5f,
			"easeType", iTween.EaseType.linear
		));
	}

	void StopAnimateJapanTicketNotif() {
		Vector3 newScale = new Vector3(1f,1f,1f);
		getRewardNotif.transform.localScale = newScale;
	}
}
