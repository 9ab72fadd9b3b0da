/*
 * Static event hub that lets scripts signal each other without holding references to each other.
 * Each event has its own delegate type and a static raiser that invokes it only when a handler is
 * subscribed, so raising an event nobody listens to does nothing. Because the events are static,
 * handlers stay attached until they are removed, even across scene loads. This is why subscribers
 * such as AudioManager pair += in OnEnable with -= in OnDisable. Handlers run synchronously in the
 * order they subscribed, and an exception thrown by one stops the rest of the list.
 */
using UnityEngine;

public class EventsManager : MonoBehaviour {
	
	// UI Events	
	public delegate void CloseOption();
	/// <summary>
	/// Declaring these as events means outside scripts can only add or remove handlers, and raising
	/// an event has to go through the static methods in this class.
	/// </summary>
	public static event CloseOption closeOptionE;

	public delegate void AlbumComplete();
	public static event AlbumComplete albumCompleteE;

	public delegate void CloseAlbumCompletedNotif();
	public static event CloseAlbumCompletedNotif closeAlbumCompletedNotifE;
	
	/// <summary>
	/// The SpecialItem is passed to every handler unchanged; this class does not check it for null.
	/// </summary>
	public delegate void ViewAlbumDescription(SpecialItem item);
	public static event ViewAlbumDescription viewAlbumDescriptionE;
	
	public delegate void CloseAlbumDescriptionE();
	public static event CloseAlbumDescriptionE closeAlbumDescriptionE;
	
	public static void OnCloseOptionHandler()
	{
		// An event with no handlers is null, and invoking it would throw NullReferenceException.
		// Every raiser here uses this same guard.
		if(closeOptionE != null)
		{
			closeOptionE();
		}
	}
	
	//Sound And Music
	public delegate void TurnMusicOn();
	/// <summary>
	/// AudioManager handles these four events: On sets the category volume to 1 and saves true, and
	/// Off sets it to 0 and saves false.
	/// </summary>
	public static event TurnMusicOn turnMusicOnE;
	
	public delegate void TurnMusicOff();
	public static event TurnMusicOff turnMusicOffE;
	
	public delegate void TurnSoundOn();
	public static event TurnSoundOn turnSoundOnE;
	
	public delegate void TurnSoundOff();
	public static event TurnSoundOff turnSoundOffE;
	
	public static void OnTurnMusicOn()
	{
		if(turnMusicOnE != null)
		{
			turnMusicOnE();
		}
	}
	
	public static void OnTurnMusicOff()
	{
		if(turnMusicOffE != null)
		{
			turnMusicOffE();
		}
	}
	
	public static void OnTurnSoundOn()
	{
		if(turnSoundOnE != null)
		{
			turnSoundOnE();
		}
	}
	
	public static void OnTurnSoundOff()
	{
		if(turnSoundOffE != null)
		{
			turnSoundOffE();
		}
	}
	
	//MUSIC
	public delegate void Music_PlayGameplayBgm();
	/// <summary>
	/// AudioManager answers the gameplay event with a chapter-specific track and the UI event with
	/// the menu track.
	/// </summary>
	public static event Music_PlayGameplayBgm music_PlayGameplayBgmE;
	
	public delegate void Music_PlayUIBgm();
	public static event Music_PlayUIBgm music_PlayUIBgmE;
	
	//SOUND
	public delegate void Sound_ButtonClick();
	public static event Sound_ButtonClick sound_ButtonClickE;
	
	public delegate void Sound_HintUsage();
	public static event Sound_HintUsage sound_HintUsageE;
	
	public delegate void Sound_HeartUsage();
	public static event Sound_HeartUsage sound_HeartUsageE;
	
	public delegate void Sound_ButtonBack();
	public static event Sound_ButtonBack sound_ButtonBackE;
	
	public delegate void Sound_LevelComplete();
	/// <summary>
	/// AudioManager plays its "level-complete" clip for this event.
	/// </summary>
	public static event Sound_LevelComplete sound_LevelCompleteE;
	
	public static void OnSound_ButtonClick()
	{
		if(sound_ButtonClickE != null)
		{
			sound_ButtonClickE();
		}
	}
	
	public static void OnMusic_PlayUIBgm()
	{
		if (music_PlayUIBgmE != null)
		{
			music_PlayUIBgmE();	
		}
	}
	
	public static void OnMusic_PlayGameplayBgm()
	{
		if (music_PlayGameplayBgmE != null)
		{
			music_PlayGameplayBgmE();
		}
	}
	
	public static void OnSound_HintUsage()
	{
		if(sound_HintUsageE != null)
		{
			sound_HintUsageE();
		}
	}
	
	public static void OnSound_HeartUsage()
	{
		if(sound_HeartUsageE != null)
		{
			sound_HeartUsageE();
		}
	}
	
	public static void OnSound_ButtonBack()
	{
		if(sound_ButtonBackE != null)
		{
			sound_ButtonBackE();
		}
	}
	
	public static void OnSound_LevelComplete()
	{
		if(sound_LevelCompleteE != null)
		{
			sound_LevelCompleteE();
		}
	}
	
	public static void OnAlbumComplete ()
	{
		if (albumCompleteE != null)
		{
			albumCompleteE ();	
		}
	}
	
	public static void OnCloseAlbumCompletedNotif ()
	{
		if (closeAlbumCompletedNotifE != null)
		{
			closeAlbumCompletedNotifE ();	
		}
	}
		
	public static void OnViewAlbumDescription (SpecialItem item)
	{
		if (viewAlbumDescriptionE != null)
		{
			viewAlbumDescriptionE(item);	
		}
	}
	
	public static void OnCloseAlbumDescription ()
	{
		if (closeAlbumDescriptionE != null)
		{
			closeAlbumDescriptionE ();	
		}
	}
	
	
	//OTHERS
	public delegate void GoToNextStage();
	public static event GoToNextStage goToNextStageE;
	
	public delegate void NewChapterUnlocked();
	public static event NewChapterUnlocked newChapterUnlockedE;
	
	public delegate void GoToStage(string stageKey);
	public static event GoToStage goToStageE;
	
	/// <summary>
	/// Hands a tk2dSprite and an int index together to each handler.
	/// </summary>
	public delegate void SetHiddenItem(tk2dSprite sprite , int idx);
	public static event SetHiddenItem setHiddenItemE;
	
	public delegate void CorrectItemE();
	/// <summary>
	/// These three events carry no arguments. AudioManager plays a clip for each of them, and for
	/// specialItemE it uses the level-complete clip.
	/// </summary>
	public static event CorrectItemE correctItemE;
	
	public delegate void WrongItemE();
	public static event WrongItemE wrongItemE;
	
	public delegate void SpecialItemE();
	public static event SpecialItemE specialItemE;
	
	public delegate void SpecialItemUnlockedE(string specialItemKey);
	public static event SpecialItemUnlockedE specialItemUnlockedE;
	
	public delegate void UseHeart();
	public static event UseHeart useHeartE;
	
	public delegate void CancelUseHeart();
	public static event CancelUseHeart cancelUseHeartE;
	
	public delegate void StartGame();
	public static event StartGame startGameE;
	
	public delegate void PauseGame();
	public static event PauseGame pauseGameE;
	
	public delegate void ContinueGame();
	public static event ContinueGame continueGameE;
	
	public delegate void FinishGame();
	public static event FinishGame finishGameE;
	
	public delegate void ExitGameplay();
	public static event ExitGameplay exitGameplayE;
	
	public delegate void cancelExitGameplay();
	public static event cancelExitGameplay cancelExitGameplayE;
	
	public delegate void PauseGameByEvent();
	public static event PauseGameByEvent pauseGameByEventE;
	
	public delegate void ContinueGameByEvent();
	public static event ContinueGameByEvent continueGameByEventE;
	
	public delegate void UpdateScore();
	public static event UpdateScore updateScoreE;

	public delegate void AccumulateScore(SecureInt addition);
	/// <summary>
	/// Takes the amount to add as a SecureInt; this class keeps no running total and only forwards
	/// the value.
	/// </summary>
	public static event AccumulateScore accumulateScoreE;
	
	public delegate void UseHint();
	public static event UseHint useHintE;
	
	public delegate void ShowHint();
	public static event ShowHint showHintE;
	
	public delegate void DailyHintBonus();
	public static event DailyHintBonus dailyHintBonusE;
	
	public delegate void BuyItem(string key);
	/// <summary>
	/// The key string goes to every handler unvalidated, so handlers must deal with unknown or
	/// empty keys.
	/// </summary>
	public static event BuyItem buyItemE;
	
	public delegate void CloseNoHeartBox();
	public static event CloseNoHeartBox closeNoHeartBoxE;
	
	public delegate void SelectAlbum();
	public static event SelectAlbum selectAlbumE;
	
	public delegate void ReplayGame();
	public static event ReplayGame replayGameE;
	
	public delegate void AddHeart();
	public static event AddHeart addHeartE;
	
	public delegate void ShowHeart();
	public static event ShowHeart showHeartE;
	
	public delegate void ExitApp();
	public static event ExitApp exitAppE;
	
	public delegate void CancelExitApp();
	public static event CancelExitApp cancelExitAppE;
	
	/// <summary>
	/// The count of hearts regenerated, passed as a SecureInt.
	/// </summary>
	public delegate void RegenerateHeartE(SecureInt heartRegenerated);
	public static event RegenerateHeartE regenerateHeartE;
	
	public delegate void Add_KnT_Ticket();
	public static event Add_KnT_Ticket add_KnT_TicketE;
	
	public static void OnSetHiddenItem(tk2dSprite sprite, int idx)
	{
		if(setHiddenItemE != null)
		{
			setHiddenItemE(sprite, idx);
		}
	}
	
	public static void OnCorrectItem()
	{
		if(correctItemE != null)
		{
			correctItemE();
		}
	}
	
	public static void OnWrongItem()
	{
		if(wrongItemE != null)
		{
			wrongItemE();
		}
	}
	
	public static void OnSpecialItem()
	{
		if(specialItemE != null)
		{
			specialItemE();
		}
	}
	
	public static void OnSpecialItemUnlocked(string itemKey)
	{
		if(specialItemUnlockedE != null)
		{
			specialItemUnlockedE(itemKey);
		}
	}
	
	public static void OnUpdateScore()
	{
		if(updateScoreE != null)
		{
			updateScoreE();
		}
	}
	
	public static void OnUseHeart()
	{
		if(useHeartE != null)
		{
			useHeartE();
		}
	}
	
	public static void OnCancelUseHeart()
	{
		if(cancelUseHeartE != null)
		{
			cancelUseHeartE();
		}
	}
	
	public static void OnCloseNoHeartBox()
	{
		if(closeNoHeartBoxE != null)
		{
			closeNoHeartBoxE();
		}
	}
	
	public static void OnStartGame()
	{
		if(startGameE != null)
		{
			startGameE();
		}
	}
	
	public static void OnPauseGame()
	{
		if(pauseGameE != null)
		{
			pauseGameE();
		}
	}
	
	public static void OnContinueGame()
	{
		if(continueGameE != null)
		{
			continueGameE();
		}
	}
	
	public static void OnExitGameplay()
	{
		if(exitGameplayE != null)
		{
			exitGameplayE();
		}
	}
	
	public static void OnCancelExitGameplay()
	{
		if(cancelExitGameplayE != null)
		{
			cancelExitGameplayE();
		}
	}
	
	public static void OnFinishGame()
	{
		if(finishGameE != null)
		{
			finishGameE();
		}
	}
	
	/// <summary>
	/// This pair is separate from pauseGameE and continueGameE, so a handler subscribed to one pair
	/// is not called when the other pair is raised.
	/// </summary>
	public static void OnPauseGameByEvent()
	{
		if(pauseGameByEventE != null)
		{
			pauseGameByEventE();
		}
	}
	
	public static void OnContinueGameByEvent()
	{
		if(continueGameByEventE != null)
		{
			continueGameByEventE();
		}
	}
	
	/// <summary>
	/// Passes the same SecureInt to every subscribed handler, in subscription order.
	/// </summary>
	public static void OnAccumulateScore(SecureInt score)
	{
		if(accumulateScoreE != null)
		{
			accumulateScoreE(score);
		}
	}
	
	public static void OnGoToNextStage()
	{
		if(goToNextStageE != null)
		{
			goToNextStageE();
		}
	}
	
	public static void OnNewChapterUnlocked()
	{
		if(newChapterUnlockedE != null)
		{
			newChapterUnlockedE();	
		}
	}
	
	public static void OnGoToStage(string stageKey)
	{
		if(goToStageE != null)
		{	
			goToStageE(stageKey);
		}
	}
	
	public static void OnUseHint()
	{
		if(useHintE != null)
		{
			useHintE();
		}
	}
	
	public static void OnShowHint()
	{
		if(showHintE != null)
		{
			showHintE();
		}
	}
	
	/// <summary>
	/// The raiser's name does not match its event, dailyHintBonusE, so search for the event field
	/// when tracing callers.
	/// </summary>
	public static void OnDailyHint()
	{
		if(dailyHintBonusE != null)
		{
			dailyHintBonusE();
		}
	}
	
	public static void OnBuyItem(string key)
	{
		if(buyItemE != null)
		{
			buyItemE(key);	
		}
	}
	
	public static void OnReplayGame()
	{
		if(replayGameE != null)
		{
			replayGameE();
		}
	}
	
	public static void OnSelectAlbum()
	{
		if(selectAlbumE != null)
		{
			selectAlbumE();
		}
	}
	
	public static void OnAddHeart()
	{
		if(addHeartE != null)
		{
			addHeartE();
		}
	}
	
	public static void OnShowHeart()
	{
		if(showHeartE != null)
		{
			showHeartE();
		}
	}
	
	public static void OnExitApp()
	{
		if(exitAppE != null)
		{
			exitAppE();
		}
	}
	
	public static void OnCancelExitApp()
	{
		if(cancelExitAppE != null)
		{
			cancelExitAppE();
		}
	}
	
	public static void OnRegenerateHeart(SecureInt heartRegenerated)
	{
		if(regenerateHeartE != null)
		{
			regenerateHeartE(heartRegenerated);
		}
	}

	// data and network
	public delegate void InitPlayerIOHandler();
	public static event InitPlayerIOHandler onInitPlayerIOE;		
	
	public delegate void SetOfflineNotificationHandler();
	public static event SetOfflineNotificationHandler onSetOfflineNotificationE;		
	
	public delegate void OnDownloadCompleteHandler();
	public static event OnDownloadCompleteHandler onDownloadCompleteE;	
	
	public delegate void OnTimeOutHandler();
	public static event OnTimeOutHandler onTimeOutE;
	
	// notif
	public delegate void DataSaveDataHandler();
	public static event DataSaveDataHandler onDataSaveDataE;	
	
	public delegate void DataLoadDataHandler();
	public static event DataLoadDataHandler onDataLoadDataE;
	
	/// <summary>
	/// Most raisers in this section and in the analytics section drop the On prefix the rest of the
	/// class uses, while OnDownloadComplete and OnTimeOut keep it.
	/// </summary>
	public static void InitPlayerIO()
	{
		if(onInitPlayerIOE != null)
		{
			onInitPlayerIOE();
		}
	}
	
	public static void SetOfflineNotification()
	{
		if(onSetOfflineNotificationE!= null)
		{
			onSetOfflineNotificationE();
		}
	}
	
	public static void OnDownloadComplete()
	{
		if(onDownloadCompleteE != null)
		{
			onDownloadCompleteE();
		}
	}
	
	public static void OnTimeOut()
	{
		if(onTimeOutE != null)
		{
			onTimeOutE();	
		}
	}
	
	
	// notif
	public static void DataSaveData()
	{
		if(onDataSaveDataE != null)
		{
			onDataSaveDataE();
		}
	}
	
	public static void DataLoadData()
	{
		if(onDataLoadDataE != null)
		{
			onDataLoadDataE();
		}
	}
		
	public static void OnAdd_KnT_Ticket()
	{
		// Unlike the other raisers, this one logs on every call, and it logs a second line only
		// when a handler is subscribed.
		print("ADD KNT TICKET CALLED");
		if (add_KnT_TicketE != null)
		{
			Debug.Log("Calling add_KnT_Ticket_E();");
			add_KnT_TicketE();
		}
	}
	
	// Analytics
	public delegate void AnalyticsFentazaSDKLoginHandler();
	public static event AnalyticsFentazaSDKLoginHandler onFentazaSDKLoginE;
	
	public delegate void AnalyticsClearLevelHandler(string levelName);
	public static event AnalyticsClearLevelHandler onClearLevelE;
	
	public delegate void AnalyticsItemPurchasedHandler(string itemPurchased);
	public static event AnalyticsItemPurchasedHandler onItemPurchasedE;
	
	public delegate void AnalyticsInstantRewardHandler();
	public static event AnalyticsInstantRewardHandler onInstantRewardE;
	
	public delegate void AnalyticsCompleteAlbumHandler();
	public static event AnalyticsCompleteAlbumHandler onCompleteAlbumE;
	
	/// <summary>
	/// The analytics raisers follow the same pattern, with the level name or purchased item string
	/// passed through unchanged.
	/// </summary>
	public static void FentazaSDKLogin()
	{
		if(onFentazaSDKLoginE != null)
		{
			onFentazaSDKLoginE();
		}
	}
	
	public static void ClearLevel(string levelName)
	{
		if(onClearLevelE != null)
		{
			onClearLevelE(levelName);	
		}
	}
	
	public static void ItemPurchased(string itemPurchased)
	{
		if(onItemPurchasedE != null)
		{
			onItemPurchasedE(itemPurchased);	
		}
	}
	
	public static void InstantReward()
	{	
		if(onInstantRewardE != null)
		{
			onInstantRewardE();
		}
	}
	
	public static void CompleteAlbum()
	{	
		if(onCompleteAlbumE != null)
		{
			onCompleteAlbumE();
		}
	}
}
