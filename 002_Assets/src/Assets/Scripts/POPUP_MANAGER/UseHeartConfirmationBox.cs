/*
 * Asks whether to spend a heart on the stage chosen in SelectChapterManager. Play raises
 * OnUseHeart, and Cancel raises OnCancelUseHeart and closes the popup. SelectChapterManager.stage
 * must be set before this box is enabled, because its title is read then.
 */
using UnityEngine;

public class UseHeartConfirmationBox : MonoBehaviour {

    public tk2dUIItem btnCancel;
    public tk2dUIItem btnPlay;

    public tk2dTextMesh txtStageName;

    void OnEnable()
    {
        txtStageName.text = SelectChapterManager.stage.info.title;

        btnCancel.OnUp += CancelPlayGame;
        btnPlay.OnUp += GoToStage;
    }

    void OnDisable()
    {
        btnCancel.OnUp -= CancelPlayGame;
        btnPlay.OnUp -= GoToStage;
    }

    void CancelPlayGame()
    {
        EventsManager.OnCancelUseHeart();
        UIEventsManager.OnClosePopUp();
    }

    void GoToStage()
    {
        // Unlike Cancel, this does not close the popup.
        EventsManager.OnUseHeart();
    }
}
