/*
 * Holds the player's saved progress and settings: score, hearts, hints, upgrade values, audio
 * flags and two reward counters. Each change is written at once to ES2 storage under a string key.
 * Awake loads every value, and any key not yet stored gets a default that is saved straight away,
 * so the stored record is filled in from the first run. While enabled, the component reacts to
 * game and shop events. Purchases overwrite upgrade values, score events add to the total and may
 * advance the reward counters, and heart and hint events change the counts and save them.
 * SecureInt fields go through Util.Instance conversions whenever they are read from or written to
 * the plain ints ES2 stores.
 */
using UnityEngine;


[System.Serializable]
public class GameData : MonoBehaviour {
	
	//This is a singleton
	private static GameData _instance = null;
	
	/// <summary>
	/// True until the "ISFIRST" key exists in storage; only the presence of the key is checked,
	/// never its stored value.
	/// </summary>
	public bool isFirst;
	
	//Current Game Data
	//KNT Ticket Counter
	public SecureInt KNT_TicketCounter;
	/// <summary>
	/// Running total built up by UpdateScore; both reward counters are measured against it.
	/// </summary>
	public SecureInt score;
	public bool isMusicOn;
	public bool isSoundOn;
	public SecureInt heart;
	public SecureInt hint;
	public SecureInt scoreMultiplier;
	public SecureInt heartRegenRate;
	public SecureInt feverDuration;
	public bool specialLevelPurchased;
	/// <summary>
	/// Advanced by CheckTTPointCounter, by at most one per score event.
	/// </summary>
	public SecureInt TTPointCounter;
	/// <summary>
	/// Cleared on every score event; nothing in this class sets it to true.
	/// </summary>
	public bool getInstantReward;
	
	
	// Use this for initialization
	void Awake ()
	{
		// Loading in Awake rather than Start means the values are in place before any Start method
		// in the scene reads them.
		LoadData();
	}
	
	//Note: Subscription is done OnEnable not OnAwake
    void OnEnable()
	{
		// Static events hold delegates to this instance, so pairing the subscriptions here with
		// the removals in OnDisable stops a disabled or destroyed component from still being
		// called.
		EventsManager.turnMusicOnE += TurnMusicOn;
		EventsManager.turnMusicOffE += TurnMusicOff;
		EventsManager.turnSoundOnE += TurnSoundOn;
		EventsManager.turnSoundOffE += TurnSoundOff;
		
		
		// ShopData subscribes to these same purchase events, so both handlers run on each
		// purchase: this one changes gameplay values and that one records the item as bought.
		ShopEventsManager.buy_BestDealE += BuyBestDeal;
		ShopEventsManager.buy_DoublePointE += BuyDoublePoint;
		ShopEventsManager.buy_FasterHeartRegenE += BuyFasterHeartRegen;
		ShopEventsManager.buy_InstantHeartE += BuyInstantHeart;
		ShopEventsManager.buy_LongerFeverTimeE += BuyLongerFeverTime;
		ShopEventsManager.buy_PowerUpPackageE += BuyPowerUpPackage;
		ShopEventsManager.buy_SpecialLevelE += BuySpecialLevel;
		
		EventsManager.accumulateScoreE += UpdateScore;
		
		EventsManager.regenerateHeartE += AddHeart;
		EventsManager.useHeartE += DecreaseHeart;

		EventsManager.useHintE += DecreaseHint;
		ShopEventsManager.buy_ExtraHintE += BuyExtraHint;
		EventsManager.dailyHintBonusE += DailyHintBonus;
	}
	
	//Note: Un-subscription is done OnDisable not OnAwake
	void OnDisable()
	{
		EventsManager.turnMusicOnE -= TurnMusicOn;
		EventsManager.turnMusicOffE -= TurnMusicOff;
		EventsManager.turnSoundOnE -= TurnSoundOn;
		EventsManager.turnSoundOffE -= TurnSoundOff;
		
		ShopEventsManager.buy_BestDealE -= BuyBestDeal;
		ShopEventsManager.buy_DoublePointE -= BuyDoublePoint;
		ShopEventsManager.buy_FasterHeartRegenE -= BuyFasterHeartRegen;
		ShopEventsManager.buy_InstantHeartE -= BuyInstantHeart;
		ShopEventsManager.buy_LongerFeverTimeE -= BuyLongerFeverTime;
		ShopEventsManager.buy_PowerUpPackageE -= BuyPowerUpPackage;
		ShopEventsManager.buy_SpecialLevelE -= BuySpecialLevel;
		EventsManager.useHintE -= DecreaseHint;
		EventsManager.accumulateScoreE -= UpdateScore;
		
		EventsManager.regenerateHeartE -= AddHeart;
		EventsManager.useHeartE -= DecreaseHeart;
		
		EventsManager.useHintE -= DecreaseHint;
		ShopEventsManager.buy_ExtraHintE -= BuyExtraHint;
		EventsManager.dailyHintBonusE -= DailyHintBonus;
	}
	
	/// <summary>
	/// Finds the instance lazily. It first reuses a GameData already in the scene; only when none
	/// exists does it create a new GameObject, and only that created object is kept across scene
	/// loads.
	/// </summary>
	public static GameData Instance {
		get {
            if (!_instance)
			{
                // check if an GameData is already available in the scene graph
                _instance = FindObjectOfType(typeof(GameData)) as GameData;
				
                // nope, create a new one
                if (!_instance)
				{
                    GameObject obj = new GameObject();
                    // AddComponent on a new active GameObject runs Awake and OnEnable at once, so
                    // the instance returned has already loaded its data and subscribed to events.
                    _instance = obj.AddComponent<GameData>();
                    // rename it for clarity
                    obj.name = "GameData";		
					
                    // mark this as "don't destroy on load"
                    DontDestroyOnLoad(_instance);
                }
            }
			
			return _instance;
        }
    }

	public void UpdateIsFirst(){
		this.isFirst = false;
		// Writing the key is what makes LoadData set isFirst to false on every later run.
		ES2.Save(this.isFirst, "ISFIRST");
	}
	
	//Game Data
	void ResetData()
	{
		// Sets the three upgrades and the special-level flag back to their defaults and deletes
		// their keys, so a later LoadData writes the defaults again. Audio is switched back on
		// through the normal setters, which save those keys rather than delete them. Score,
		// hearts, hints and counters are left unchanged.
		scoreMultiplier = Config.DefaultScoreMultiplier;
		ES2.Delete("KnT_Data_ScoreMultiplier");
		
		feverDuration = Config.DefaultFeverDuration;
		ES2.Delete("KnT_Data_FeverDuration");
		
		heartRegenRate = Config.DefaultHeartRegenRate;
		ES2.Delete("KnT_Data_HeartRegenTime");
		
		specialLevelPurchased = false;
		ES2.Delete("KnT_Data_SpecialLevelPurchased");
		
		TurnMusicOn();
		TurnSoundOn();
		
		Unibiller.restoreTransactions();
	}
	
	public void LoadData()
	{
		if(ES2.Exists("ISFIRST")){
			isFirst = false;
		}else{
			isFirst = true;
		}
		print ("Load Game Data");
		
		// Each loader follows the same pattern: it reads the key if it exists, and otherwise
		// assigns a default and saves it.
		Load_TicketCounter();
		LoadHint();
		Load_Heart();
		Load_Score();
		Load_ScoreMultiplier();
		Load_FeverDuration();
		Load_HeartRegenRate();
		Load_SpecialLevelPurchased();
		// The audio flags default to true, but unlike the other loaders this one does not save the
		// default; the keys are only written once a toggle event fires.
		Load_Audio();
		Load_TicketCounter();
		Load_TTPointCounter();
	}

	#region TT POINT COUNTER
	void Load_TTPointCounter()
	{
		if(ES2.Exists("KnT_TT_Point_Counter")){
			int tempTTPoint = ES2.Load<int>("KnT_TT_Point_Counter");
			TTPointCounter = Util.Instance.intToSecureInt(tempTTPoint);
		}else{
			// A new save starts the counter at zero and writes it at once.
			TTPointCounter = 0;
			Save_TTPointCounter();
		}
	}	
	
	void Save_TTPointCounter()
	{
		ES2.Save(Util.Instance.SecureIntToInt(TTPointCounter), "KnT_TT_Point_Counter");
	}
	#endregion
	
	#region KNT TICKET COUNTER
	void Load_TicketCounter()
	{
		if(ES2.Exists("KnT_Player_Point_Counter")){
			int tempTicket = ES2.Load<int>("KnT_Player_Point_Counter");
			KNT_TicketCounter = Util.Instance.intToSecureInt(tempTicket);
		}else{
			KNT_TicketCounter = 0;
			Save_TicketCounter();
		}
	}
	
	void Save_TicketCounter()
	{
		ES2.Save(Util.Instance.SecureIntToInt(KNT_TicketCounter), "KnT_Player_Point_Counter");
	}
	#endregion
	
	void Load_Score()
	{
		if(ES2.Exists("KnT_Score")){
			int tempScore = ES2.Load<int>("KnT_Score");
			score = Util.Instance.intToSecureInt(tempScore);
		}else{
			score = 0;
			// Saves the zero score straight away so the key exists from the first run.
			ES2.Save(Util.Instance.SecureIntToInt(score), "KnT_Score");
		}
	}
	
	void Load_ScoreMultiplier()
	{
		if(ES2.Exists("KnT_Data_ScoreMultiplier")){
			int scoreMultiplierInt = ES2.Load<int>("KnT_Data_ScoreMultiplier");
			scoreMultiplier = Util.Instance.intToSecureInt(scoreMultiplierInt);
		}else{
			scoreMultiplier = Config.DefaultScoreMultiplier;
			ES2.Save(Util.Instance.SecureIntToInt(scoreMultiplier), "KnT_Data_ScoreMultiplier");
		}
	}
	
	void Load_HeartRegenRate()
	{
		if(ES2.Exists("KnT_Data_HeartRegenTime")){
			
			int tempIntHeart = ES2.Load<int>("KnT_Data_HeartRegenTime");
			heartRegenRate = Util.Instance.intToSecureInt(tempIntHeart);
			
		}else{
			heartRegenRate = Config.DefaultHeartRegenRate;
			ES2.Save(Util.Instance.SecureIntToInt(heartRegenRate), "KnT_Data_HeartRegenTime");
		}
	}
	
	void Load_FeverDuration()
	{
		if(ES2.Exists("KnT_Data_FeverDuration")){
			feverDuration = Util.Instance.intToSecureInt(ES2.Load<int>("KnT_Data_FeverDuration"));
		}else{
			feverDuration = Config.DefaultFeverDuration;
			ES2.Save(Util.Instance.SecureIntToInt(feverDuration), "KnT_Data_FeverDuration");
		}
	}
	
	void Load_SpecialLevelPurchased()
	{
		if(ES2.Exists("KnT_Data_SpecialLevelPurchased")){
			specialLevelPurchased = ES2.Load<bool>("KnT_Data_SpecialLevelPurchased");
		}else{
			specialLevelPurchased = false;
			ES2.Save(specialLevelPurchased, "KnT_Data_SpecialLevelPurchased");
		}
	}

	void Load_Heart()
	{
		if(ES2.Exists("KnT_Data_Heart")){
			int tempHeart = ES2.Load<int>("KnT_Data_Heart");
			heart = Util.Instance.intToSecureInt(tempHeart);
		}else{
			// A new player starts with a full set of hearts.
			heart = Config.MaxHeart;
			ES2.Save(Util.Instance.SecureIntToInt(heart), "KnT_Data_Heart");
		}
	}
	
	void LoadHint()
	{
		if(ES2.Exists("KnT_Data_Hint")){
			int tempHint = ES2.Load<int>("KnT_Data_Hint");
			hint = Util.Instance.intToSecureInt(tempHint);
			
		}else{
			hint = Config.DefaultHint;
			ES2.Save(Util.Instance.SecureIntToInt(hint), "KnT_Data_Hint");
		}
	}
	
	void Load_Audio()
	{
        if(ES2.Exists("KnT_SoundActive")){
            isSoundOn = ES2.Load<bool>("KnT_SoundActive");
        }else{
            isSoundOn = true;
        }

        if(ES2.Exists("KnT_MusicKey")){
            isMusicOn = ES2.Load<bool>("KnT_MusicKey");
        }else{
            isMusicOn = true;
        }
	}
	
	//Setters
	void Save_Score()
	{
		ES2.Save(Util.Instance.SecureIntToInt(score), "KnT_Score");
	}

	
	/// <summary>
	/// The parameter shadows the field, so the plain name score in this method is the amount just
	/// earned and this.score is the running total.
	/// </summary>
	void UpdateScore(SecureInt score)
	{
		getInstantReward = false;
		
		this.score += score;
		Save_Score();

		Debug.Log ("Special level purchased? = " + specialLevelPurchased);

		Debug.Log ("Current Score = " + score);
		Debug.Log ("KNT_TicketCounter = " + KNT_TicketCounter);
		Debug.Log ("TTPointCounter = " + TTPointCounter);
		
		// The point counter is checked on every score event, but the ticket counter only once the
		// special level has been bought. Score earned before that purchase is still counted,
		// because the next check compares against the whole total.
		CheckTTPointCounter();
		if(specialLevelPurchased)
			CheckTicketCounter();
	}
	
	void CheckTicketCounter()
	{
		// The cap is the total divided by the ticket value. For example, a total of 20000 with a
		// ticket value of 10000 gives a cap of 2.
		SecureInt currentTicketMax = score / Config.TicketValue ;

		// Each call adds at most one ticket, so a large jump in score is caught up over later
		// score events, one per event.
		if(KNT_TicketCounter < currentTicketMax)
		{
			Debug.Log ("Pushing Instant Reward");
			// The new count is saved before the reward events are raised.
			KNT_TicketCounter ++;
			Save_TicketCounter();
			Debug.Log ("Flurry Instant Reward");
			
			//FLURRY INSTANT REWARD
			EventsManager.InstantReward();

			//Achievement
			EventsManager.OnAdd_KnT_Ticket();

			Debug.Log ("Instant Reward Pushed");
		}
	}

	void CheckTTPointCounter()
	{
		// Uses the same ticket value as the ticket counter, so both counters move at the same
		// score thresholds; only the purchase check differs.
		SecureInt currentTTPointMax = score / Config.TicketValue;

		if(TTPointCounter < currentTTPointMax)
		{
                        TTPointCounter ++;
			Save_TTPointCounter();

			// Sends an event to an external service each time this counter goes up.
			GimmieBinding.TriggerGimmieEvent("did_get_10k_multiplier");

			Debug.Log("100 TTPoints Pushed");
		}
	}
	
	void TurnMusicOn()
	{
		isMusicOn = true;
		// Each audio setter saves its flag as soon as it changes.
		ES2.Save(isMusicOn, "KnT_MusicKey");
	}
	
	void TurnMusicOff()
	{
		isMusicOn = false;
		ES2.Save(isMusicOn, "KnT_MusicKey");
	}

	void TurnSoundOn()
	{
		isSoundOn = true;
		ES2.Save(isSoundOn, "KnT_SoundActive");
	}
	
	void TurnSoundOff()
	{
		isSoundOn = false;
		ES2.Save(isSoundOn, "KnT_SoundActive");
	}
	
	void BuyBestDeal()
	{
		// The best deal applies the special level plus the whole power-up package, which is four
		// changes to saved values in all.
		BuySpecialLevel();
		BuyPowerUpPackage();
	}
	
	void BuyPowerUpPackage()
	{
		BuyDoublePoint();
		BuyFasterHeartRegen();
		BuyLongerFeverTime();
	}
	
	void BuyExtraHint()
	{
		// Bought hints are added with no upper limit, unlike the daily bonus, which stops at 5.
		hint += Config.SopHintPack;
		SaveHint();
	}
	
	void BuyInstantHeart()
	{
		// Going through AddHeart means the Config.MaxHeart cap still applies to bought hearts.
		AddHeart(5);
	}
	
	void BuyDoublePoint()
	{
		// Buying an upgrade sets a fixed upgraded value rather than adding to the current one, so
		// buying twice leaves the same result.
		scoreMultiplier = Config.Upgrade_ScoreMutliplier1;
		ES2.Save(Util.Instance.SecureIntToInt(scoreMultiplier), "KnT_Data_ScoreMultiplier");
	}
	
	void BuyFasterHeartRegen()
	{
		heartRegenRate = Config.Upgrade_HeartRegenRate1;
		ES2.Save(Util.Instance.SecureIntToInt(heartRegenRate), "KnT_Data_HeartRegenTime");
	}
	
	void BuyLongerFeverTime()
	{
		feverDuration = Config.Upgrade_FeverDuration1;
		ES2.Save(Util.Instance.SecureIntToInt(feverDuration), "KnT_Data_FeverDuration");
	}
	
	void BuySpecialLevel()
	{
		specialLevelPurchased = true;
		ES2.Save(specialLevelPurchased, "KnT_Data_SpecialLevelPurchased");
	}
	
	void SaveHeart()
	{
		ES2.Save(Util.Instance.SecureIntToInt(heart), "KnT_Data_Heart");
	}
	
	void SaveHint()
	{
		ES2.Save(Util.Instance.SecureIntToInt(hint), "KnT_Data_Hint");
	}
	
	void DecreaseHint()
	{
		// Not clamped at zero: a call when the count is 0 stores -1.
		hint--;
		SaveHint();
	}
	
	void DailyHintBonus()
	{
		// Only tops up when the count is below 5, then caps it at 5. For example, 3 hints plus a
		// bonus of 5 gives 8, which is clamped to 5. At 5 or more nothing changes and nothing is
		// saved.
		if(hint < 5)
		{
			hint += Config.DailyHintBonus;
			if(hint > 5)
				hint = 5;
			SaveHint();
		}
	}
	
	public void AddHeart(SecureInt heartToAdd)
	{

		// Adds first, then clamps. For example, hearts one below the maximum plus 5 ends exactly
		// at Config.MaxHeart.
		heart += heartToAdd;
		if(heart > Config.MaxHeart)
			heart = Config.MaxHeart;
		SaveHeart();
        print("HEART =" + heart);
	}
	
	public void DecreaseHeart()
	{
		// Not clamped at zero either; IsHeartAvailable is the check for a positive count.
		heart--;
		SaveHeart();
	}
	
	public bool IsHeartAvailable()
	{
		// Only a strictly positive count counts as available.
		if(heart > 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
