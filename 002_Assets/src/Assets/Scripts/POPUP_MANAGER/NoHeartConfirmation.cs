/*
 * Popup for a player who taps a playable stage with no hearts left. It offers a heart through
 * Facebook or a video ad, or sends the player to the shop or out of the box. The four buttons and
 * the ad callbacks are hooked in OnEnable and unhooked in OnDisable, so they act only while the
 * box is enabled. The ItemReceived handler is attached in Start and kept until OnDestroy. When no
 * video is ready, a notice fades in, stays for a moment and fades out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class NoHeartConfirmation : MonoBehaviour {

    public tk2dUIItem btnFb;
    public tk2dUIItem btnWatchVideo;
    public tk2dUIItem btnShop;
    public tk2dUIItem btnExit;

    /// <summary>
    /// Turned on while the Facebook request or login panel is open, and turned off again in its
    /// completion callback. It starts off in Start.
    /// </summary>
    public GameObject additionalCollider;

    /// <summary>
    /// Notice shown by VideoIsUnavailable. During a fade, its sprite and noVideoText take the same
    /// colour.
    /// </summary>
    public GameObject noVideoConfirmation;
    public GameObject noVideoText;

    bool videoIsAvailable;

    void Start()
    {
        noVideoConfirmation.SetActive(false);
        additionalCollider.SetActive(false);
		TTManager.ItemReceived += OnItemReceived;
    }

    void OnEnable()
    {
        print ("activate use heart confirmation box");

        btnFb.OnUp += Fb;
        btnWatchVideo.OnUp += WatchVideo;
        btnShop.OnUp += GoToShop;
        btnExit.OnUp += Close;
		
		VungleAdAgent.OnAdStarted += MuteSound;
		VungleAdAgent.OnAdEnded += UnMuteSound;
		VungleAdAgent.OnAdViewed += IncreaseHeart;
    }




    void OnDisable()
    {
        btnFb.OnUp -= Fb;
        btnWatchVideo.OnUp -= WatchVideo;
        btnShop.OnUp -= GoToShop;
        btnExit.OnUp -= Close;

        VungleAdAgent.OnAdStarted -= MuteSound;
		VungleAdAgent.OnAdEnded -= UnMuteSound;
		VungleAdAgent.OnAdViewed -= IncreaseHeart;
    }

    // the item comes in through the request panel, after Fb has hidden the box
    void OnDestroy()
    {
		TTManager.ItemReceived -= OnItemReceived;
    }

    void Fb()
    {
        // The popup is closed before the Facebook panel opens. Close runs again from the panel's
        // callback.
        UIEventsManager.OnClosePopUp();

        additionalCollider.SetActive(true);


		if (TTManager.IsFacebookLoggedIn)
		{
            // Asks for one unit of the item with this object ID. OnItemReceived compares against
            // the same ID string before granting a heart.
            TTSingletonMonoBehaviour<TTManager>.Instance.ShowRequestNotifications("53c4d20d282d10e803022e04", 1, delegate {
                additionalCollider.SetActive(false);
                Close();
            });
		}
		else
		{
			TTSingletonMonoBehaviour<TTManager>.Instance.ShowLogin(delegate {
                additionalCollider.SetActive(false);
                Close();
				
				// Login state is read again after the panel finishes. The GimmieBinding login,
				// keyed by "knt" plus the user's ObjectID, runs only if it is now true.
				if(TTManager.IsFacebookLoggedIn == true)
				{
					GimmieBinding.Login("knt" + TTLoginManager.User.ObjectID);
				}
			});
		}
    }

    void WatchVideo()
    {
		Debug.Log("trying to show video");
		
		// Availability is queried on every tap. When it is false, no ad plays and the fading
		// notice is shown instead.
		videoIsAvailable = VungleAd.Instance().IsVideoAvailable();
		
		if(videoIsAvailable)
		{
            Debug.Log("video is available");
            VungleAd.Instance().PlayInterstitialAd();
		}
		else
		{
			Debug.Log("Video is not available");
            StartCoroutine(VideoIsUnavailable());
		}
    }
	
	void MuteSound()
	{
	}
	
	void UnMuteSound()
	{
	}
	
	/// <summary>
	/// Handler for OnAdViewed; both double arguments are ignored. It grants exactly one heart and
	/// then closes the box.
	/// </summary>
	void IncreaseHeart(double param1, double param2)
	{
		EventsManager.OnRegenerateHeart(1);
		Close();
	}

    IEnumerator VideoIsUnavailable()
    {
        // Sprite alpha is forced to 0 because the fade starts from the sprite's current alpha. The
        // notice fades in over 1 s, is fully shown until 2 s, fades out until 3 s, and is then
        // hidden.
        noVideoConfirmation.SetActive(true);
        Color noAlpha = new Color(1f, 1f, 1f, 0f);
        noVideoConfirmation.GetComponent<tk2dSprite>().color = noAlpha;

        StartCoroutine(FadeVideoConfirmationTo(1f, 1f));

        yield return new WaitForSeconds(2f);

        StartCoroutine(FadeVideoConfirmationTo(0f, 1f));

        yield return new WaitForSeconds(1f);
        noVideoConfirmation.SetActive(false);
    }

    /// <summary>
    /// t grows by Time.deltaTime / aTime each frame, so the fade lasts about aTime seconds; with
    /// aTime 1 at 60 fps that is about 60 steps. The loop ends before t reaches 1, so the last
    /// alpha set can fall just short of aValue.
    /// </summary>
    IEnumerator FadeVideoConfirmationTo(float aValue, float aTime)
    {
        float alpha = noVideoConfirmation.GetComponent<tk2dSprite>().color.a;

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(1, 1, 1, Mathf.Lerp(alpha, aValue, t));
            noVideoConfirmation.GetComponent<tk2dSprite>().color = newColor;
            noVideoText.GetComponent<tk2dTextMesh>().color = newColor;
            yield return null;
        }
    }

    void OnItemReceived(TTInventory item, int quantity)
    {
        // Items with any other ObjectID are ignored. quantity is not read, so each callback grants
        // one heart whatever the count.
        if(item.ObjectID == "53c4d20d282d10e803022e04")
        {
            EventsManager.OnRegenerateHeart(1);
        }
    }

    void GoToShop()
    {
        SceneManager.Instance.TransferScene(SceneManager.SceneName.SHOP);
    }

    void Close()
    {
        EventsManager.OnCloseNoHeartBox();
        UIEventsManager.OnClosePopUp();
    }

}
