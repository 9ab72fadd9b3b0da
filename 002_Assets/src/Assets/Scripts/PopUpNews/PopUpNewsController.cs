/*
 * Shows up to four news images in turn, then either a one-time daily hint or the main menu. Start
 * connects to Player.IO as a random guest and loads the "PopUpNews" object from BigDB. That object
 * supplies four image URLs, and the first image downloads while a spinner runs. Download-complete
 * and timeout events from the downloaders stop the spinner and advance targetPage. Each press of
 * the close button then loads the next image into activeTransform's place. An empty URL, the end
 * of the pages or any earlier timeout leads to CheckingDailyHint. It reads and saves flags through
 * PopUpNewsGameData.Instance.
 */
using UnityEngine;
using PlayerIOClient;
using System;

public class PopUpNewsController : MonoBehaviour {

    private static PopUpNewsController _instance;

    public ImagePopUpDownloader myImagePopUpDownloader1;
    public ImagePopUpDownloader myImagePopUpDownloader2;
    public ImagePopUpDownloader myImagePopUpDownloader3;
    public ImagePopUpDownloader myImagePopUpDownloader4;

    public tk2dSpriteCollectionData defaultSpriteCollectionData;

    public string imageURL1;
    public string imageURL2;
    public string imageURL3;
    public string imageURL4;
    public string dailyHint;

    public Transform activeTransform;
    public Transform imageItem1;
    public Transform imageItem2;
    public Transform imageItem3;
    public Transform imageItem4;

    public GameObject offlineNotification;

    /// <summary>
    /// The 1-based page the close button shows next. StopLoadingAnimation and OnTimeOut increment
    /// it, so once a download ends it runs one ahead of the image on screen.
    /// </summary>
    public int targetPage;

    public GameObject objLoadingBar;
    public UILoadingSpinningCircleController uiLoading;
    
    /// <summary>
    /// Only Start resets this to false. After any timeout, every later close goes straight to the
    /// daily hint path.
    /// </summary>
    public bool isTimeOut;
    public GameObject timeoutText;

    public tk2dUIItem buttonClose;
    public tk2dUIItem buttonOK;

    public GameObject objDailyHintBox;
    public GameObject objPopUpNewsBox;

    private Client client;

    public bool isConnected = false;
    public string playerIOUserID;

    public tk2dUIToggleControl isOnCheckBox;
    public GameObject myAudioController;

    public static PopUpNewsController Instance
    {
        get
        {
            return _instance;
        }
    }

    void OnEnable()
    {
        EventsManager.onInitPlayerIOE += InitPlayerIO;
        EventsManager.onSetOfflineNotificationE += SetOfflineNotification;
        EventsManager.onDownloadCompleteE += StopLoadingAnimation;
        EventsManager.onTimeOutE += OnTimeOut;
        buttonClose.OnUp += OnButtonClose;
        buttonOK.OnUp += OnButtonOKDailyHint;
    }

    void OnDisable()
    {
        EventsManager.onInitPlayerIOE -= InitPlayerIO;
        EventsManager.onSetOfflineNotificationE -= SetOfflineNotification;
        EventsManager.onDownloadCompleteE -= StopLoadingAnimation;
        EventsManager.onTimeOutE -= OnTimeOut;
        buttonClose.OnUp -= OnButtonClose;
        buttonOK.OnUp -= OnButtonOKDailyHint;
    }

    void Start()
    {
        targetPage = 1;
        isTimeOut = false;
        offlineNotification.SetActive(false);
        objLoadingBar.SetActive(false);
        timeoutText.SetActive(false);
        objDailyHintBox.SetActive(false);
        objPopUpNewsBox.SetActive(true);
        InitPlayerIO();
    }

    void OnButtonClose()
    {
        AudioController.Play("Sound_Tap");
        print("Close button pressed");
        print(targetPage);
        // Without a timeout, close acts as "next". Pages 2 to 4 load their image if a URL was
        // fetched; anything else ends the sequence.
        if (!isTimeOut)
        {
            if (targetPage == 2)
            {
                // For example, after image 1 finishes, targetPage is 2. This branch hides item 1,
                // starts downloading imageURL2 with the spinner and moves item 2 onto
                // activeTransform. The completion event then sets targetPage to 3.
                if (imageURL2 != string.Empty)
                {
                    objLoadingBar.SetActiveRecursively(true);
                    uiLoading.LoadingContentAnimation();
                    myImagePopUpDownloader2.DownloadImage(playerIOUserID, imageURL2);
                    imageItem1.localScale = Vector3.zero;
                    imageItem2.localScale = activeTransform.localScale;
                    imageItem2.localPosition = activeTransform.localPosition;
                }
                else
                {
                    CheckingDailyHint();
                }
            }
            else if (targetPage == 3)
            {
                if(imageURL3 != string.Empty)
                {
                    objLoadingBar.SetActiveRecursively(true);
                    uiLoading.LoadingContentAnimation();
                    myImagePopUpDownloader3.DownloadImage(playerIOUserID, imageURL3);
                    imageItem2.localScale = Vector3.zero;
                    imageItem3.localScale = activeTransform.localScale;
                    imageItem3.localPosition = activeTransform.localPosition;
                }
                else
                {
                    CheckingDailyHint();
                }
            }
            else if (targetPage == 4)
            {
                if(imageURL4 != string.Empty)
                {
                    objLoadingBar.SetActiveRecursively(true);
                    uiLoading.LoadingContentAnimation();
                    myImagePopUpDownloader4.DownloadImage(playerIOUserID, imageURL4);
                    imageItem3.localScale = Vector3.zero;
                    imageItem4.localScale = activeTransform.localScale;
                    imageItem4.localPosition = activeTransform.localPosition;
                }
                else
                {
                    CheckingDailyHint();
                }
            }
            else
            {
                // This branch covers any other page, such as 1 while the first image is still
                // loading or 5 after the fourth image.
                CheckingDailyHint();
                targetPage=1;
            }
        }
        else
        {
            CheckingDailyHint();
            targetPage = 1;           
        }
    }

    /// <summary>
    /// Raises the daily hint event, hides its box and leaves through GoToMainMenu, which also saves
    /// the don't-show-today checkbox.
    /// </summary>
    void OnButtonOKDailyHint()
    {
        Debug.Log("EventsManager.OnDailyHint()");
        EventsManager.OnDailyHint();
        objDailyHintBox.SetActive(false);
        GoToMainMenu();
    }

    public void InitPlayerIO()
    {
        // Random.Range with ints excludes the upper bound, so ids run from Guest0 to Guest9999.
        // The same id is passed to each downloader as the image id.
        playerIOUserID = "Guest" + UnityEngine.Random.Range(0, 10000);
        Debug.Log("Starting Player.IO connect with userid = " + playerIOUserID);
        PlayerIOConnect();
        objLoadingBar.SetActiveRecursively(true);
        uiLoading.LoadingContentAnimation();
        // Item 1 stays hidden until StopLoadingAnimation or OnTimeOut scales it up while
        // targetPage is 1.
        imageItem1.localScale = Vector3.zero;
    }


    public void PlayerIOConnect()
    {

        // On success the client is kept and the news object is requested. On failure all images
        // are hidden, the offline notice appears and the spinner stops.
        PlayerIO.Connect(
            "YOUR_PLAYERIO_GAME_ID",
            "public",
            playerIOUserID,
            null,
            null,
            null,
            delegate(Client client)
            {
                this.client = client;
                Debug.Log("Successfully connected to Player.IO.");
                isConnected = true;

                RetrievePopUpNewsText();
            },
            delegate(PlayerIOError error)
            {
                Debug.Log("Error connecting: " + error.ToString());
                isConnected = false;
                SetOfflineNotification();
                StopLoadingAnimation();
            }
        );

    }

    // PlayerIO

    public void RetrievePopUpNewsText()
    {
        // The connect success callback sets isConnected just before calling this. Without a
        // connection nothing is requested.
        if (isConnected)
        {
            client.BigDB.Load("KnTDB", "PopUpNews",
              delegate(DatabaseObject value)
              {
                  Debug.Log("Message was retrieved!");
                  // A null result leaves the URLs as they were and starts no download.
                  if (value != null)
                  {
                      print("Image URL1: " + value.GetString("imageURL1"));
                      print("Image URL2: " + value.GetString("imageURL2"));
                      print("Image URL3: " + value.GetString("imageURL3"));
                      print("Image URL4: " + value.GetString("imageURL4"));
                      imageURL1 = value.GetString("imageURL1");
                      imageURL2 = value.GetString("imageURL2");
                      imageURL3 = value.GetString("imageURL3");
                      imageURL4 = value.GetString("imageURL4");
                      // Only imageURL1 is downloaded now. The other three are fetched one at a
                      // time as the close button advances targetPage.
                      FetchingImage();
                  }
              },
              delegate(PlayerIOError error)
              {
                  Debug.Log("Error retrieving: " + error.ToString());
                  SetOfflineNotification();
                  StopLoadingAnimation();
              }
            );
        }
    }

    private void FetchingImage()
    {
        myImagePopUpDownloader1.DownloadImage(playerIOUserID, imageURL1);
    }

    /// <summary>
    /// Raised when a downloader exceeds its time limit. It stops the spinner, reveals item 1 if
    /// that page was loading, shows the timeout text and sets isTimeOut so the next close skips to
    /// the daily hint.
    /// </summary>
    void OnTimeOut()
    {
        uiLoading.EndLoadingAnimation();
        objLoadingBar.SetActiveRecursively(false);

        if(targetPage == 1)
        {
            imageItem1.localScale = activeTransform.localScale;
        }
        timeoutText.SetActiveRecursively(true);
        targetPage ++;
        isTimeOut = true;
    }

    void StopLoadingAnimation()
    {
        uiLoading.EndLoadingAnimation();
        objLoadingBar.SetActiveRecursively(false);
        // Only the first image is scaled up here, because items 2 to 4 were already placed on
        // activeTransform when their download began.
        if (targetPage == 1)
        {
            imageItem1.localScale = activeTransform.localScale;
        }
        targetPage++;
    }

    void SetOfflineNotification()
    {
        // Zero scale hides all four images while their objects stay active.
        imageItem1.localScale = Vector3.zero;
        imageItem2.localScale = Vector3.zero;
        imageItem3.localScale = Vector3.zero;
        imageItem4.localScale = Vector3.zero;
        offlineNotification.SetActiveRecursively(true);
    }

    void GoToMainMenu()
    {
        CheckingDontShowToday();
        Destroy(myAudioController);
        Debug.Log("PopUpNewsGameData.Instance.isCheckedDontShowToday = " + PopUpNewsGameData.Instance.isCheckedDontShowToday);

        SceneManager.Instance.TransferScene(SceneManager.SceneName.MAINMENU);
    }

    void CheckingDailyHint()
    {
        // The hint box appears only while the saved flag is false. The flag is set and saved
        // immediately, so the next pass goes to the main menu.
        if(false == PopUpNewsGameData.Instance.isCheckedDailyHint)
        {
            imageItem1.localScale = Vector3.zero;
            imageItem2.localScale = Vector3.zero;
            imageItem3.localScale = Vector3.zero;
            imageItem4.localScale = Vector3.zero;
            objDailyHintBox.SetActive(true);
            objPopUpNewsBox.SetActive(false);
            offlineNotification.SetActive(false);
            timeoutText.SetActive(false);
            PopUpNewsGameData.Instance.isCheckedDailyHint = true;
            EventsManager.DataSaveData();
        }
        else
        {
            GoToMainMenu();
        }
    }

    void CheckingDontShowToday()
    {
        Debug.Log("CheckingDontShowToday");
        // The checkbox state is copied into PopUpNewsGameData. Raising the save event then makes
        // PopUpNewsGameData write its fields.
        PopUpNewsGameData.Instance.isCheckedDontShowToday = isOnCheckBox.IsOn;
        EventsManager.DataSaveData();
    }
}
