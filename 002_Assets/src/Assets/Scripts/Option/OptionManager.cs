/*
 * Drives the options pop-up. Start copies the music and sound flags from AudioManager and shows
 * them on two toggle sprites. Each tap flips a flag, swaps its sprite and raises the matching
 * EventsManager on or off event. The other buttons open the credits, news or tutorial scene, or
 * close the pop-up. After Start, the local flags change only through these toggles.
 */
using UnityEngine;

public class OptionManager : MonoBehaviour {
    /// <summary>
    /// Sprite names in the toggles' sprite collection for the ticked and unticked states.
    /// </summary>
    const string toggleCheck = "Toggle-Yes";
    const string toggleUncheck = "Toggle-No";
    
    public tk2dUIItem btnCredit;
    public tk2dUIItem btnHome;
    public tk2dUIItem btnTutorial;
    public tk2dUIItem chkMusic;
    public tk2dUIItem chkSound;
    public tk2dUIItem btnNews;

    private bool isMusicOn = false;
    private bool isSoundOn = false;
	// Use this for initialization
	void Start () {
        isMusicOn = AudioManager.Instance.isMusicOn;
        isSoundOn = AudioManager.Instance.isSoundOn;

        chkMusic.GetComponent<tk2dSprite>().SetSprite(isMusicOn ? toggleCheck : toggleUncheck);
        chkSound.GetComponent<tk2dSprite>().SetSprite(isSoundOn ? toggleCheck : toggleUncheck);

	}

    void OnEnable()
    {
        btnNews.OnUp += GoToNews;
        btnCredit.OnUp += GoToCredit;
        btnHome.OnUp += CloseOption;
        chkSound.OnUp += ChangeSoundState;
        chkMusic.OnUp += ChangeMusicState;
        btnTutorial.OnUp += GoToTutorial;
    }

    void OnDisable()
    {
        btnNews.OnUp -= GoToNews;
        btnCredit.OnUp -= GoToCredit;
        btnHome.OnUp -= CloseOption;
        chkSound.OnUp -= ChangeSoundState;
        chkMusic.OnUp -= ChangeMusicState;
        btnTutorial.OnUp -= GoToTutorial;
    }

    /// <summary>
    /// Each branch flips the local flag, swaps the sprite and raises the event, so the next tap
    /// takes the other branch. ChangeSoundState follows the same pattern for sound.
    /// </summary>
    void ChangeMusicState()
    {
        if (isMusicOn)
        {
            isMusicOn = false;
            chkMusic.GetComponent<tk2dSprite>().SetSprite(toggleUncheck);
            EventsManager.OnTurnMusicOff();
        }
        else
        {
            isMusicOn = true;
            chkMusic.GetComponent<tk2dSprite>().SetSprite(toggleCheck);
            EventsManager.OnTurnMusicOn();
        }
    }


    void ChangeSoundState()
    {
        if (isSoundOn)
        {
            isSoundOn = false;
            chkSound.GetComponent<tk2dSprite>().SetSprite(toggleUncheck);
            EventsManager.OnTurnSoundOff();
        }
        else
        {
            isSoundOn = true;
            chkSound.GetComponent<tk2dSprite>().SetSprite(toggleCheck);
            EventsManager.OnTurnSoundOn();
        }

    }

    /// <summary>
    /// Escape in Update takes this same path: it closes the pop-up through UIEventsManager and then
    /// raises the options-closed event.
    /// </summary>
    void CloseOption()
    {
        UIEventsManager.OnClosePopUp();
        EventsManager.OnCloseOptionHandler();
    }

    void GoToCredit()
    {
        SceneManager.Instance.TransferScene(SceneManager.SceneName.CREDIT);
    }

	void GoToNews()
    {
        SceneManager.Instance.TransferScene(SceneManager.SceneName.POPUPNEWS);
    }

    void GoToTutorial()
    {
        SceneManager.Instance.TransferScene(SceneManager.SceneName.TUTORIAL);
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            CloseOption();
        }
	}
}
