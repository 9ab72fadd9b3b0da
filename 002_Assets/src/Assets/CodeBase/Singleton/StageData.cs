/*
 * Builds the table of playable stages and tracks which stage is current and which comes next.
 * Start calls LoadData, which creates each stage from a StageInfoData entry, keys it by that
 * entry's key and unlocks the two starting stages. When a game finishes, the next stage is found
 * through the current stage's "NEXT" neighbour id and then unlocked. Navigation events set
 * currentStage and then either show the cutscene for a stage still flagged as new or load gameplay
 * directly.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class StageData : MonoBehaviour {

	//This is a singleton
	private static StageData _instance = null;
	
	/// <summary>
	/// Keyed by each stage's info key; every handler indexes it, so LoadData must run before any
	/// navigation or finish event.
	/// </summary>
	public Dictionary<string, Stage> StageList;
	public Stage firstKokoroStage;
	public Stage firstTomoStage;
	public Stage currentStage;
	/// <summary>
	/// Starts as a new Stage rather than null, so it can be compared and read before any stage has
	/// been completed.
	/// </summary>
	public Stage nextStage = new Stage();
	
	public static StageData Instance {
		get {
            if (!_instance)
			{
                // check if an StageData is already available in the scene graph
                _instance = FindObjectOfType(typeof(StageData)) as StageData;
				
                // nope, create a new one
                if (!_instance)
				{
                    GameObject obj = new GameObject
					{
						name = "StageData"
					};
                    // Loading happens in Start, so a StageData created here has an empty stage
                    // table until its first frame has run.
                    _instance = obj.AddComponent<StageData>();
                    // mark this as "don't destroy on load"
					DontDestroyOnLoad(_instance);
                }
            }
			
			return _instance;
        }
    }
	
	void OnEnable()
	{
		// Finishing a game resolves and unlocks the next stage, and a replay reruns currentStage.
		EventsManager.goToNextStageE += GoToNextStage;
		EventsManager.goToStageE += GoToStage;
		EventsManager.finishGameE += OnCompleteStage;
		
		EventsManager.replayGameE += GoToGame;
	}
	
	
	void OnDisable()
	{
		EventsManager.goToNextStageE -= GoToNextStage;
		EventsManager.goToStageE -= GoToStage;
		EventsManager.finishGameE -= OnCompleteStage;
		
		EventsManager.replayGameE -= GoToGame;
	}
		
	// Use this for initialization
	void Start () {
		LoadData();
	}
	
	public void LoadData()
	{
		StageList = new Dictionary<string, Stage>();
		
		// Every stage starts locked, and isfree separates the free stages from the paid ones.
		Stage edoWonderland = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.edoWonderland,numOfSpecialItem:4);
		Stage asakusa = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.asakusa,numOfSpecialItem:4);
		Stage minimarket = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.minimarket,numOfSpecialItem:2);
		Stage karaokeRoom = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.karaokeRoom,numOfSpecialItem:1);
		Stage kamarKokoro = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.kamarKokoro,numOfSpecialItem:3);
		
		Stage arcade = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.arcade,numOfSpecialItem:2);
		Stage shibuya = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.shibuya, numOfSpecialItem:3);
		Stage tokyoSkyline = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.tokyoSkyline, numOfSpecialItem:4);
		Stage tsukijiMarket = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.tsukijiMarket, numOfSpecialItem:2);
		Stage ramenShop = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.ramenShop, numOfSpecialItem:5);
		
		Stage tomoVillage = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.tomoVillage, numOfSpecialItem:3);
		Stage zoo = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.zoo,numOfSpecialItem:2);
		Stage dapurTomo = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.dapurTomo,numOfSpecialItem:4);
		Stage agustusan = new Stage(isfree:true,isLocked:true,info:StageInfoData.Instance.agustusan,numOfSpecialItem:3);
		Stage wayangGolek = new Stage(isfree:true,isLocked:true, info:StageInfoData.Instance.wayangGolek,numOfSpecialItem:5);
		
		Stage kamarTomo = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.kamarTomo,numOfSpecialItem:3);
		Stage traditionalMarket = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.traditionalMarket, numOfSpecialItem:2);
		Stage trafficInJakarta = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.trafficInJakarta, numOfSpecialItem:3);
		Stage traditionalGames = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.traditionalGames, numOfSpecialItem:3);
		Stage pasarMalam = new Stage(isfree:false,isLocked:true,info:StageInfoData.Instance.pasarMalam, numOfSpecialItem:3);
		
		// These two are the starting stages of the two chains; they are unlocked at the end of
		// LoadData.
		firstKokoroStage = edoWonderland;
		firstTomoStage = tomoVillage;
		
		StageList.Add(StageInfoData.Instance.edoWonderland.key,edoWonderland);
		StageList.Add(StageInfoData.Instance.asakusa.key,asakusa);
		StageList.Add(StageInfoData.Instance.minimarket.key,minimarket);
		StageList.Add(StageInfoData.Instance.karaokeRoom.key,karaokeRoom);
		StageList.Add(StageInfoData.Instance.kamarKokoro.key,kamarKokoro);
		
		StageList.Add(StageInfoData.Instance.arcade.key,arcade);
		StageList.Add(StageInfoData.Instance.shibuya.key,shibuya);
		StageList.Add(StageInfoData.Instance.tokyoSkyline.key,tokyoSkyline);
		StageList.Add(StageInfoData.Instance.tsukijiMarket.key,tsukijiMarket);
		StageList.Add(StageInfoData.Instance.ramenShop.key,ramenShop);
		
		StageList.Add(StageInfoData.Instance.tomoVillage.key,tomoVillage);
		StageList.Add(StageInfoData.Instance.zoo.key,zoo);
		StageList.Add(StageInfoData.Instance.dapurTomo.key,dapurTomo);
		StageList.Add(StageInfoData.Instance.agustusan.key,agustusan);
		StageList.Add(StageInfoData.Instance.wayangGolek.key,wayangGolek);
		
		StageList.Add(StageInfoData.Instance.kamarTomo.key,kamarTomo);
		StageList.Add(StageInfoData.Instance.traditionalMarket.key,traditionalMarket);
		StageList.Add(StageInfoData.Instance.trafficInJakarta.key,trafficInJakarta);
		StageList.Add(StageInfoData.Instance.traditionalGames.key,traditionalGames);
		
		StageList.Add(StageInfoData.Instance.pasarMalam.key,pasarMalam);
		
		//unlock the first stage
		StageList[firstKokoroStage.info.key].UnlockStage();
		StageList[firstTomoStage.info.key].UnlockStage();
	}
	
	void OnCompleteStage()
	{
		
		// The order matters: UpdateNextStage must set nextStage before UnlockNextStage reads its
		// key, and both need currentStage to be set.
		UpdateNextStage();
		UnlockNextStage();
	}
	
	void UpdateNextStage()
	{
		// The "NEXT" neighbour id is used as the key into StageList.
		string nextKey = currentStage.info.GetNeighborId("NEXT");
		
		if(StageList.ContainsKey(nextKey))
		{	
			nextStage = StageList[nextKey];
		}else{
			// When the next key is not in the table, as at the end of a chain, nextStage falls
			// back to currentStage. IsNextStageAvailable then reports false, and UnlockNextStage
			// unlocks the current stage again.
			nextStage = currentStage;
		}
	}

	void UnlockNextStage()
	{
		StageList[nextStage.info.key].UnlockStage();
	}
	
	public bool IsNextStageAvailable()
	{
		// True only when a different stage follows and it has been unlocked.
		if(nextStage != currentStage && !nextStage.isLocked)
		{
			return true;
		}else{
			return false;
		}
	}
	
	//Go To
	void GoToNextStage()
	{
		// Moves to the stage resolved by the last completion; before any completion this is the
		// default Stage created for the field.
		currentStage = nextStage;
		GoToGame();
	}
	
	void GoToGame()
	{
		print ("go to game");
		// Reads the flag through Instance, which is this object once _instance is set.
		if(Instance.currentStage.isNew)
		{
			print ("stage is new");
			// A stage flagged as new is marked through UpdateStageNotNew and routed to the
			// cutscene scene; any other stage loads gameplay directly.
			StageList[currentStage.info.key].UpdateStageNotNew();
            SceneManager.Instance.TransferScene(SceneManager.SceneName.CUTSCENE);	
		}else{
			print ("stage not new");
			SceneManager.Instance.LoadNextScene(SceneManager.SceneName.GAMEPLAY);
		}
		
	}
	
	void GoToStage(string stageKey)
	{
		// An unknown key makes the Dictionary indexer throw KeyNotFoundException before any scene
		// change happens.
		currentStage = StageList[stageKey];
		GoToGame();
	}
	
	//Buy Special Pack
	public void BuySpecialPack()
	{
		// Makes every paid stage free; this method changes the in-memory stages only and makes no
		// storage call.
		foreach (KeyValuePair<string, Stage> entry in StageList) {
			if(!entry.Value.isFree)
			{
				entry.Value.isFree = true;
			}
        }
	}
	
	public void ClearData(){
		foreach (KeyValuePair<string, Stage> entry in StageList) {
			
			// Each stage clears its own state; the table itself and currentStage stay as they are.
			entry.Value.ClearData();
        }
	}
	
}
