/*
 * Handles input on the stage selection screen. A tap on a stage tile looks up its Stage from the
 * tile's parent name and opens the use-heart box, the no-heart box or the paid-item box. isPause
 * blocks taps and the home button while a heart box is open; it is cleared 0.25 s after the cancel
 * or no-heart close events, or at once by Escape. isOnTap blocks taps from the start of a drag
 * until 0.1 s after it ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectChapterManager : MonoBehaviour {

    public tk2dCamera mainCam;
    public tk2dUIItem btnHome;

    public GameObject UseHeartConfirmationBox;
    public GameObject NoHeartConfirmationBox;
    public GameObject PaidItemNotificationBox;

    /// <summary>
    /// Parent name of the tapped tile, which SelectChapterUI sets to the stage key. GoToGame passes
    /// it to OnGoToStage.
    /// </summary>
    public static string selectedStage;
    /// <summary>
    /// Assigned before any box is activated, because UseHeartConfirmationBox.OnEnable reads its
    /// title.
    /// </summary>
    public static Stage stage;

    public tk2dTextMesh txtHint;

    private bool isPause;
    private bool isOnTap;

	void Start () 
	{
        isOnTap = false;
        isPause = false;
		txtHint.text = GameData.Instance.hint.ToString();
		
		if(!AudioController.IsPlaying("main-menu"))
		{
			AudioController.PlayMusic("main-menu");
		}
	}
	
	void OnEnable()
    {
        btnHome.OnUp += GoToMain;
        Gesture.onShortTapE += TapHandlerE;
        Gesture.onLongTapE += LongTapHandler;

        EventsManager.useHeartE += GoToGame;
        EventsManager.cancelUseHeartE += CancelUseHeart;
        EventsManager.closeNoHeartBoxE += CloseNoHeartBox;

        Gesture.onDraggingStartE += DisableTap;
        Gesture.onDraggingEndE += EnableTap;
    }

    void OnDisable()
    {
        btnHome.OnUp -= GoToMain;
        Gesture.onShortTapE -= TapHandlerE;
        Gesture.onLongTapE -= LongTapHandler;

        EventsManager.useHeartE -= GoToGame;
        EventsManager.cancelUseHeartE -= CancelUseHeart;
        EventsManager.closeNoHeartBoxE -= CloseNoHeartBox;

        Gesture.onDraggingStartE -= DisableTap;
        Gesture.onDraggingEndE -= EnableTap;
    }

    void GoToMain()
    {
        if (!isPause)
        {
            SceneManager.Instance.TransferScene(SceneManager.SceneName.MAINMENU);
        }
    }

    void Update()
    {
        // Escape is ignored while TTManager's UI is shown. If a box is open, Escape only clears
        // isPause and closes the popup; otherwise it leaves for the main menu.
        if (Input.GetKeyUp(KeyCode.Escape) && !TTManager.IsUIShown)
        {
            if (isPause || PaidItemNotificationBox.activeSelf)
            {
                isPause = false;
                UIEventsManager.OnClosePopUp();
            }
            else
                SceneManager.Instance.TransferScene(SceneManager.SceneName.MAINMENU);
        }
    }

    void EnableTap(DragInfo info)
    {
        StartCoroutine(WaitDisableTap());
    }

    void DisableTap(DragInfo info)
    {
        isOnTap = true;
    }

    /// <summary>
    /// Taps that arrive within 0.1 s of a drag ending still find isOnTap true and are ignored.
    /// </summary>
    IEnumerator WaitDisableTap()
    {
        yield return new WaitForSeconds(0.1f);
        isOnTap = false;
    }

    void LongTapHandler(Tap tap)
    {
        TapHandlerE(tap.pos);
    }

    void TapHandlerE(Vector2 ScreenFingerPos)
    {
        if (!isPause && !isOnTap)
        {
            Vector2 fingerPos = (Vector2)mainCam.ScreenCamera.ScreenToWorldPoint(ScreenFingerPos);

            Collider2D[] cols = Util.Instance.GetColliderOnFinger(fingerPos);

            foreach (Collider2D col in cols)
            {
                // A collider tagged Collider ends the loop, so colliders after it are never
                // handled.
                if (col.gameObject.tag == "Collider")
                {
                    print("HIT COLLIDER");
                    break;
                }

                // Each hit overwrites selectedStage and stage, so with several hits the last one
                // handled wins. The name must be a key in StageList, or the Dictionary indexer
                // throws KeyNotFoundException.
                selectedStage = col.transform.parent.name;

                stage = StageData.Instance.StageList[selectedStage];

                // A locked playable stage does nothing. The paid box does not set isPause, which
                // is why Escape also checks its activeSelf.
                if (stage.isFree || GameData.Instance.specialLevelPurchased)
                {
                    if (!stage.isLocked)
                    {
                        if (GameData.Instance.heart > 0)
                        {
                            isPause = true;
                            UseHeartConfirmationBox.SetActive(true);
                        }
                        else
                        {
                            isPause = true;
                            NoHeartConfirmationBox.SetActive(true);
                        }
                    }
                }
                else
                {
                    PaidItemNotificationBox.SetActive(true);
                }
            }
        }
    }

    void GoToGame()
    {
        EventsManager.OnGoToStage(selectedStage);
    }

    void CancelUseHeart()
    {
        StartCoroutine(BriefWaitAndSetFalse());
    }

    void CloseNoHeartBox()
    {
        StartCoroutine(BriefWaitAndSetFalse());
    }

    /// <summary>
    /// Both close paths keep isPause true for 0.25 s, so taps in that window are ignored.
    /// </summary>
    IEnumerator BriefWaitAndSetFalse()
    {
        yield return new WaitForSeconds(0.25f);
        isPause = false;
    }
}
