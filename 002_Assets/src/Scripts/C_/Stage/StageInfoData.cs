/*
 * Singleton holding a StageInfo for every stage of both chapters, ten per chapter, with ids 1 to
 * 10. LoadData runs from Awake and builds all twenty objects; a later call replaces them with new
 * objects. Instance first looks for an existing component and otherwise creates a new object named
 * StageInfoData that is kept across scene loads.
 */
using UnityEngine;

public class StageInfoData : MonoBehaviour {
	private static StageInfoData _instance;

	public StageInfo tomoVillage;
	public StageInfo zoo;
	public StageInfo dapurTomo;
	public StageInfo wayangGolek;
	public StageInfo agustusan;
	public StageInfo kamarTomo;
	public StageInfo traditionalMarket;
	
	public StageInfo trafficInJakarta;	
	public StageInfo traditionalGames;
	public StageInfo pasarMalam;
	
	public StageInfo edoWonderland;
	public StageInfo asakusa;
	public StageInfo minimarket;
	public StageInfo kamarKokoro;
	public StageInfo karaokeRoom;
	public StageInfo arcade;
	public StageInfo shibuya;
	public StageInfo tokyoSkyline;
	public StageInfo ramenShop;
	public StageInfo tsukijiMarket;

	/// <summary>
	/// Passed as StageInfo's chapter flag: false selects the Tomo chapter and true the Kokoro
	/// chapter.
	/// </summary>
	bool TomoChapter = false;
	bool KokoroChapter = true;

	public static StageInfoData Instance{
		get{
			// Only an instance created here gets DontDestroyOnLoad; one found in the scene keeps
			// its normal lifetime.
			if(!_instance){
				_instance = FindObjectOfType(typeof(StageInfoData)) as StageInfoData;
				
				if(!_instance){
					var go = new GameObject("StageInfoData");
					_instance = go.AddComponent<StageInfoData>();
					
					DontDestroyOnLoad(_instance);
				}
			}
			return _instance;
		}
	}

	void Awake(){
		LoadData();
	}

	public void LoadData()
	{
		// The arguments are chapter, id, title, icon, prefab name, sprite collection name and
		// album data file; StageInfo prefixes the last with AlbumData/.
		this.tomoVillage = new StageInfo(TomoChapter,1,"Tomo's Village","KNT_tomo's-village","Tomo Village","TomoVillage","TomoVillageAlbumData");
		this.zoo = new StageInfo(TomoChapter,2,"Zoo","KNT_zoo","Zoo","Zoo","ZooAlbumData");
		this.dapurTomo = new StageInfo(TomoChapter,3,"Tomo's Kitchen","KNT_tomo's-kitchen","Dapur Tomo","DapurTomo","DapurTomoAlbumData");
		// Ids, not field order, set the stage order that GetNeighborId follows: here agustusan is
		// 4 and wayangGolek is 5.
		this.agustusan = new StageInfo(TomoChapter,4,"17 Agustus","17-agustus","17 Agustus","17Agustus","AgustusanAlbumData");
		this.wayangGolek = new StageInfo(TomoChapter,5,"Wayang Golek","KNT_wayang-golek","Wayang","Wayang","WayangAlbumData");
		this.kamarTomo = new StageInfo(TomoChapter,6,"Tomo's Bedroom","KNT_tomo's-bedroom","Tomo Bedroom","TomoRoom","KamarTomoAlbumData");
		this.traditionalMarket = new StageInfo(TomoChapter,7,"Traditional Market","traditional-market","TraditionalMarket","PasarTradisional","TraditionalMarketAlbumData");
		this.trafficInJakarta = new StageInfo(TomoChapter,8,"Traffic in Jakarta","traffic-in-jakarta","TrafficJamInJakarta","TrafficInJakarta","TrafficInJakarta");
		this.traditionalGames = new StageInfo(TomoChapter,9,"Traditional Games","traditional-games","TraditionalGames","TraditionalGames","TraditionalGamesAlbumData");
		this.pasarMalam = new StageInfo(TomoChapter,10,"Pasar Malam","pasar-malam","Pasar Malam","Pasar Malam","PasarMalamAlbumData");

		// Kokoro stages restart their ids at 1, and their keys differ from Tomo's only by prefix,
		// for example KnT_Kokoro_Stage1 versus KnT_Tomo_Stage1.
		this.edoWonderland = new StageInfo(KokoroChapter,1,"Edo Wonderland","KNT_edowonderland","Edo Wonderland","EdoWonderland","EdoWonderlandAlbumData");
		this.asakusa = new StageInfo(KokoroChapter,2,"Asakusa","asakusa","Asakusa","Asakusa","AsakusaAlbumData");
		this.minimarket = new StageInfo(KokoroChapter,3,"Minimarket","mini-market","Minimarket","Minimarket","MinimarketAlbumData");
		// karaokeRoom takes id 4 and kamarKokoro id 5, even though their fields are declared the
		// other way round.
		this.karaokeRoom = new StageInfo(KokoroChapter,4,"Karaoke Room","karaoke-room","Karaoke Room","KaraokeRoom","KaraokeRoomAlbumData");
		this.kamarKokoro = new StageInfo(KokoroChapter,5,"Kokoro's Bedroom","KNT_kokoro's-bedroom","Kokoro Bedroom","Stage1","KamarKokoroAlbumData");
		this.arcade = new StageInfo(KokoroChapter,6,"Arcade","KNT_arcade","Arcade","Arcade","ArcadeAlbumData");
		this.shibuya = new StageInfo(KokoroChapter,7,"Shibuya","shibuya","Shibuya","Shibuya","ShibuyaAlbumData");
		this.tokyoSkyline = new StageInfo(KokoroChapter,8,"Tokyo Skyline","tokyo-skyline","Tokyo Skyline","TokyoSkyline","TokyoSkylineAlbumData");
		this.tsukijiMarket = new StageInfo(KokoroChapter,9,"Tsukiji Market","tsukiji-market","Tsukiji Market","Tsukiji Market","TsukijiMarketAlbumData");
		this.ramenShop = new StageInfo(KokoroChapter,10,"Ramen Shop","ramen-shop","Ramen Shop","Ramen Shop","RamenShopAlbumData");
	}
}
