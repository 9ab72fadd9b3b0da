/*
 * Holds the description text shown in a stage's cut scene, keyed by stage key, inside a single
 * shared component. LoadSceneData builds the dictionary from keys that StageInfoData supplies, and
 * Start calls it. CutSceneManager reads an entry through Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class CutSceneData : MonoBehaviour {

	public List<Scene> SceneKokoro;
	public List<Scene> SceneTomo;
    /// <summary>
    /// Maps a stage key to its description; it stays null until LoadSceneData runs.
    /// </summary>
    public Dictionary<string, string> data;

    private static CutSceneData _instance;

    /// <summary>
    /// Finds an existing CutSceneData in the scene, or creates one on a new GameObject. Only a
    /// component created here gets DontDestroyOnLoad; one found in the scene does not.
    /// </summary>
    public static CutSceneData Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(CutSceneData)) as CutSceneData;
                if (!_instance)
                {
                    var obj = new GameObject("CutSceneData");
                    _instance = obj.AddComponent<CutSceneData>();
                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

	// Use this for initialization
	void Start () {
        // Fills data once, on the first frame this component is active.
        LoadSceneData();
        
	}

    public void LoadSceneData()
    {
        // A new dictionary on each call, so calling again rebuilds the table instead of adding to
        // it.
        data = new Dictionary<string, string>();

        // Dictionary.Add throws if two stages share a key, so every key from StageInfoData used
        // here must be distinct. There are ten entries in this group and ten in the next. A stage
        // missing from both groups has no description, and CutSceneManager then fails when it
        // looks up its key.
        data.Add(StageInfoData.Instance.tomoVillage.key, "Kampung means village in Indonesian. I used to grow up in this kampung, sometimes I miss the quiet and simple life in my kampung....");
        data.Add(StageInfoData.Instance.zoo.key, "I am sure you have been to the zoo! But only here you can find the one-horned Rhinoceros and Orang Utan! Can you find them inside? ");
        data.Add(StageInfoData.Instance.dapurTomo.key, "This is where I make the best dish in the world –instant Mi Goreng! Plus fried egg... Can you cook something for me please, I am so hungry!");
        data.Add(StageInfoData.Instance.agustusan.key, "This is how it looks like in many villages in my country during the National Independence Day! They play fun and silly games, so much fun!");
        data.Add(StageInfoData.Instance.kamarTomo.key, "Ho ho ho... welcome to my messy room! I have a lot of toys... but where did I put them? Help me, I am so forgetful...");
        data.Add(StageInfoData.Instance.traditionalMarket.key, "It has been so long since I last came to one of these markets... so find out on your own what’s here. And find it fast! Hehe...");
        data.Add(StageInfoData.Instance.trafficInJakarta.key, "Jakarta people spend about two to three hours in the traffic per day haha... but I still love my city! It is so full of energy and positive spirit!");
        data.Add(StageInfoData.Instance.traditionalGames.key, "You want to learn the games I used to play in my childhood?  I can teach you but first help me find me a few things here... hehehe...");
        data.Add(StageInfoData.Instance.pasarMalam.key, "Ohh this is the night market that only opens at NIGHT! You will be surprised to see what is in here, from vegetables to bags and watch...");
        data.Add(StageInfoData.Instance.wayangGolek.key, "I used to be scared when I see this show but when I grow older I start enjoying the stories they tell and the scary but cute doll! ");

        data.Add(StageInfoData.Instance.edoWonderland.key, "Be careful of the Shuriken here! Look for the Master Ninja and learn some of the Ninjas technique to fight them. Good luck! ");
        data.Add(StageInfoData.Instance.asakusa.key, "You can see one of the oldest temple in Japan. Also dont forget to buy lots of cheap souvenirs here. Feel the traditional side of my country!");
        data.Add(StageInfoData.Instance.minimarket.key, "I am late for my class! And I have not gotten my breakfast... shall we do an express shopping game? Help me find the things in my shopping list ne....");
        data.Add(StageInfoData.Instance.kamarKokoro.key, "Konnichiwa!! Welcome to my tiny miny room! I have many interesting stuff here. But I forget there I put them, can you pleaseee help me find them? ");
        data.Add(StageInfoData.Instance.karaokeRoom.key, "La la la la... In Japan, you can find the themed Karaoke, wear the selected costumes of your favorite Anime characters and sing like crazy!");
        data.Add(StageInfoData.Instance.arcade.key, "I know you will love this! This is how the arcade near my house looks like... I used to play here after class and every weekend with my friends here! ");
        data.Add(StageInfoData.Instance.shibuya.key, "You have not been to Tokyo if you have not seen this place. You may shop, eat, play, and watch the busiest pedestrians crossing in the world here!");
        data.Add(StageInfoData.Instance.tokyoSkyline.key, "The tallest structure in my country! Go up to the viewing deck at the top and you can enjoy a nice view of Tokyo. I wish Tomo is here with me....");
        data.Add(StageInfoData.Instance.ramenShop.key, "You should make the loudest slurp sound when you eat here! That shows you are enjoying the ramen so much... By the way, where is the chopsticks?");
        data.Add(StageInfoData.Instance.tsukijiMarket.key, "1kg for $1, going once, twice, sold! You can witness the morning auction where the fish sellers and buyers shouting to place bids for the freshest fish!");
    }
}
