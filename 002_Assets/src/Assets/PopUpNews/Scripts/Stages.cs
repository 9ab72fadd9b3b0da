/*
 * Runs one hidden-object stage. At start it picks five random items as targets, gives each an
 * enlarged 2D collider named by its array index, and registers them with the item bar. Taps are
 * converted to world points and matched against those colliders. A hit plays a particle and score
 * popup, marks the item in the bar and removes it from missingItemListMap; a miss plays the wrong
 * effect. isOnTap blocks taps during effects and drags, and finding every target ends the stage
 * after half a second.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class Stages : MonoBehaviour {

	tk2dCamera mainCam;
	tk2dCamera uiCam;

	private const float particleZ = -50; //z coordinate of all particle systems

	
	public string stageName;
	public GameObject[] items;
	public int stageId;
	public GameObject[] specialItemList;

	/// <summary>
	/// Static, so shared by all instances; Start resets both, and IsWin compares itemFound against
	/// numOfMissingItems.
	/// </summary>
	public static int numOfMissingItems;
	public static int itemFound;
	public static int specialItemSprite; //Terdapat 3 buah Sprite untuk Special Item yang tersembunyi dalam background. Parameter ini menentukan Sprite mana yang diambil.

	private bool isOnTap; //used by tap handler to prevent too many taps while playing animation
	
	private ParticleSystem correctParticle;
	private ParticleSystem wrongParticle;
	private ParticleSystem specialParticle;
	private ParticleSystem hintParticle;

	/// <summary>
	/// Entries are removed as items are found, so the map holds only the targets still missing; hit
	/// checks and hints read it.
	/// </summary>
	public Dictionary<int, int> missingItemListMap = new Dictionary<int, int>(); //key = item idx, value = order in missing item list
	private string specialItemIdFound;

	public tk2dTextMesh txtCorrectScore;
	public tk2dTextMesh txtWrongScore;

	/// <summary>
	/// Counts special-tagged items picked so far; RandomItem uses it to allow at most one special
	/// target.
	/// </summary>
	private int numberOfSpecialItemExisted;

	void OnEnable(){
		Gesture.onDraggingStartE += DisableTap;
		Gesture.onDraggingEndE += EnableTap;
		Gesture.onLongTapE += LongTapHandler;
		Gesture.onShortTapE += TapHandlerE;
		EventsManager.showHintE += ShowHint;
	}

	//listener to long tap is useful only when the tap is on top of an already found item
	//it prevents item from being marked as found and prevents hint being used. it's needed, because this way the long tap
	//preceded by short tap with the same position trick, can stop timer missing for 1 second
	void OnDisable(){
		Gesture.onDraggingStartE -= DisableTap;
		Gesture.onDraggingEndE -= EnableTap;
		Gesture.onLongTapE -= LongTapHandler;
		Gesture.onShortTapE -= TapHandlerE;
		EventsManager.showHintE -= ShowHint;
	}
	
	private void EnableTap(DragInfo draginfo){
		// Taps stay blocked for 0.1 s after a drag ends, so the drag's release is not read as a
		// tap.
		StartCoroutine(WaitEnableTap());
	}

	private void DisableTap(DragInfo draginfo){
		isOnTap = true;
	}

	private IEnumerator WaitEnableTap(){
		yield return new WaitForSeconds(0.1f);
		isOnTap = false;
	}
	
	void Awake(){
		// Each tagged object must exist when this component wakes; FindGameObjectWithTag returns
		// null otherwise, and the GetComponent call then throws.
		txtCorrectScore = GameObject.FindGameObjectWithTag("CorrectScoreText").GetComponent<tk2dTextMesh>();
		txtWrongScore = GameObject.FindGameObjectWithTag("WrongScoreText").GetComponent<tk2dTextMesh>();

		correctParticle = GameObject.FindGameObjectWithTag("CorrectParticle").GetComponent<ParticleSystem>();
		wrongParticle = GameObject.FindGameObjectWithTag("WrongParticle").GetComponent<ParticleSystem>();
		specialParticle = GameObject.FindGameObjectWithTag("SpecialParticle").GetComponent<ParticleSystem>();
		hintParticle = GameObject.FindGameObjectWithTag("HintParticle").GetComponent<ParticleSystem>();
	}

	// Use this for initialization
	void Start () {
		EventsManager.OnMusic_PlayGameplayBgm();

		isOnTap = false;
		
		GameObject obj = GameObject.FindGameObjectsWithTag("MainCamera")[0];
		mainCam = obj.GetComponent<tk2dCamera>();

		GameObject obj2 = GameObject.FindGameObjectsWithTag("UICam")[0];
		uiCam = obj2.GetComponent<tk2dCamera>();

		numOfMissingItems = 5; //for randomize mechanic, just change numOfMissingItems
		itemFound = 0;

		// Init runs before RandomItem, which raises OnSetHiddenItem for orders 0 to
		// numOfMissingItems - 1.
		ItemScrollingBar.Instance.Init(numOfMissingItems);

		RandomItem();
	}

	//prepare random items
	void RandomItem(){

		List<int> numList = new List<int>();
		numberOfSpecialItemExisted = 0;

		//prepare numbers without special items
		for (int i = 0; i < items.Length; i++){
			numList.Add(i);
		}

		//create missing list map
		int randIdx, itemIdx;
		// items must hold at least numOfMissingItems entries (five), since each pass removes one
		// index from numList.
		for (int i = 0; i < numOfMissingItems; i++){
			//randomize item idx to be added as missing item.
			do{
				randIdx = Random.Range(0, numList.Count);
				itemIdx = numList[randIdx];
			}while(items[itemIdx].tag.Equals("KnT_SpecialItem") && numberOfSpecialItemExisted > 0);
			
			items[itemIdx].AddComponent<BoxCollider2D>(); //add collider to selected items
			// Naming the item by its index lets TapHandlerE parse the collider's name back into an
			// items index.
			items[itemIdx].name = itemIdx.ToString(); //rename item for handling purpouse
			Vector2 newSize = items[itemIdx].GetComponent<BoxCollider2D>().size;
			// Pads the collider by 0.15 world units on each axis beyond the size it was created
			// with, making small items easier to hit.
			newSize.x += .15f;
			newSize.y += .15f;
			items[itemIdx].GetComponent<BoxCollider2D>().size = newSize;

			if(items[itemIdx].tag == "KnT_SpecialItem")
				numberOfSpecialItemExisted ++;

			EventsManager.OnSetHiddenItem(items[itemIdx].GetComponent<tk2dSprite>(), i); //item yg disembunyikan diberikan info data berupa Sprite, dan urutan ke- n

			// Example: if the pick at i = 2 is items[7], the map gains 7 → 2, and that item's
			// found mark is itemFoundSignList[2].
			missingItemListMap.Add(itemIdx, i);
			numList.RemoveAt(randIdx);			
		}
	}	

	private void LongTapHandler(Tap tap){
		// Long taps take the same path as short taps, at the tap's position.
		TapHandlerE(tap.pos);
	}
	
	private void TapHandlerE (Vector2 ScreenFingerPos){
		Vector2 cursorPos = mainCam.ScreenCamera.ScreenToWorldPoint(ScreenFingerPos);
		Collider2D[] colliders = Util.Instance.GetColliderOnFinger(cursorPos);
		
		// Taps are ignored during effects or drags, over the info bar and while paused; only
		// colliders[0] is checked when several overlap.
		if(!isOnTap && !IsWithinInfoBar(ScreenFingerPos) && !_GameController.isPause){
			if(colliders.Length > 0){
				// Every collider under the finger must carry a numeric name set by RandomItem;
				// int.Parse throws on any other name.
				int itemFoundId = int.Parse(colliders[0].name);
				
				// -1000 is MissingItemIdx's value for an index not in the map, which includes
				// items already found.
				if(MissingItemIdx(itemFoundId) != -1000){
					OnItemFound(itemFoundId);
				}else{
					OnWrongItem(cursorPos);
				}
			}else{
				OnWrongItem(cursorPos);
			}
		}
	}

	void OnItemFound (int itemFoundId){
		isOnTap = true;

		// Counted at once, before the effect ends, so IsWin in either coroutine sees the final
		// count.
		itemFound ++;
		GameObject obj = items[itemFoundId];
		Vector2 pos = new Vector2(obj.transform.position.x, items[itemFoundId].transform.position.y);

		// Calling IsSpecialItem also raises the unlock event when it returns true.
		if(IsSpecialItem(obj)){
			specialItemSprite = items[itemFoundId].GetComponent<tk2dSprite>().spriteId;					
			StartCoroutine(OnSpecialItemAction(obj, pos, itemFoundId));
		}else{
			StartCoroutine(OnItemFoundAction(itemFoundId, pos));
		}

		// Removing the collider at once means later taps on this item no longer match it while its
		// effect plays.
		Destroy(obj.GetComponent<BoxCollider2D>());
	}

	IEnumerator OnSpecialItemAction(GameObject obj, Vector2 pos, int itemFoundId){
		// Spawned at the item with the wrong particle's z, then moved into UI camera space by
		// ParticlePosition.
		ParticleSystem particle = Instantiate(specialParticle, new Vector3(pos.x, pos.y, wrongParticle.transform.position.z), Quaternion.identity) as ParticleSystem;
		particle.transform.position = ParticlePosition(particle.transform.position);
		particle.Play();

		obj.GetComponent<tk2dSprite>().color = Config.darkenItem;

		EventsManager.OnSpecialItem();		
		ShowCorrectScore(pos);
		
		// After the effect's duration, marks the item in the bar, darkens it and removes it from
		// the map before the win check.
		yield return new WaitForSeconds(specialParticle.duration);
		Destroy(particle.gameObject);
		
		isOnTap = false;
		ItemScrollingBar.Instance.itemFoundSignList[missingItemListMap[itemFoundId]].gameObject.SetActive(true);
		items[itemFoundId].GetComponent<tk2dSprite>().color = Config.darkenItem;
		missingItemListMap.Remove(itemFoundId);
		
		if(IsWin()){
			StartCoroutine(WaitBeforeFinish());				
		}
	}

	IEnumerator WaitBeforeFinish(){
		// The half-second pause keeps the last effect visible before the finish event and the
		// switch to the level-complete scene.
		yield return new WaitForSeconds(0.5f);
		EventsManager.OnFinishGame();
		SceneManager.Instance.TransferScene(SceneManager.SceneName.LEVELCOMPLETE);
	}

	IEnumerator OnItemFoundAction(int itemFoundId, Vector2 pos){
		EventsManager.OnCorrectItem();

		Vector3 newPos = new Vector3(pos.x, pos.y, correctParticle.transform.position.z);

		ParticleSystem particle = Instantiate(correctParticle) as ParticleSystem;
		particle.transform.position = ParticlePosition(newPos);
		particle.Play();

		ShowCorrectScore(pos);		
		yield return new WaitForSeconds(correctParticle.duration);

		ItemScrollingBar.Instance.itemFoundSignList[missingItemListMap[itemFoundId]].gameObject.SetActive(true);
		items[itemFoundId].GetComponent<tk2dSprite>().color = Config.darkenItem;
		missingItemListMap.Remove(itemFoundId);
		Destroy(particle.gameObject); //destroy after finish showing particle
		isOnTap = false;
		if(IsWin()){
			StartCoroutine(WaitBeforeFinish());
		}
	}

	IEnumerator OnWrongItemAction(Vector2 pos){
		EventsManager.OnWrongItem();

		ParticleSystem particle = Instantiate(wrongParticle, new Vector3(pos.x, pos.y, wrongParticle.transform.position.z), Quaternion.identity) as ParticleSystem;
		particle.transform.position = ParticlePosition(particle.transform.position);
		particle.Play();
		ShowWrongScore(pos);
		yield return new WaitForSeconds(wrongParticle.duration);
		Destroy(particle.gameObject);
		isOnTap = false;
	}
	
	void OnWrongItem(Vector2 FingerPos){
		isOnTap = true;
		StartCoroutine(OnWrongItemAction(FingerPos));
	}
	
	void ShowHint ()	{
		// The single scene hintParticle is moved and replayed, so a new hint replaces the previous
		// one.
		int itemId = GetHintItem();

		Vector3 hintPos = new Vector3(items[itemId].transform.position.x, items[itemId].transform.position.y, particleZ);
		hintParticle.transform.position = hintPos;
		hintParticle.Play();

		EventsManager.OnSound_HintUsage();
	}

	int GetHintItem ()
	{
		// Returns the key of the first entry in the dictionary's enumeration order; with an empty
		// map it returns 0, which is items[0].
		int hintItemIdx = 0;
		foreach (var item in missingItemListMap)
		{
			hintItemIdx = item.Key;
			return hintItemIdx;
		}
		return 0;
	}


	int MissingItemIdx (int itemFoundId){
		if(missingItemListMap.ContainsKey(itemFoundId)){
			return missingItemListMap[itemFoundId];
		}
		return -1000;
	}

	/// <summary>
	/// The popup is cloned from the scene's score text at the item's point mapped into UI space,
	/// and its ScoreNotif plays the effect.
	/// </summary>
	void ShowCorrectScore(Vector2 objectPos){
		Vector3 pos = objectPos;
		pos.z = -5;
		pos = ParticlePosition(pos);		
		tk2dTextMesh scoreObj = Instantiate(txtCorrectScore, pos, Quaternion.identity) as tk2dTextMesh;
		scoreObj.GetComponent<ScoreNotif>().PlayEffect();
	}

	void ShowWrongScore(Vector2 objectPos){
		Vector3 pos = objectPos;
		pos.z = -5;
		pos = ParticlePosition(pos);
		tk2dTextMesh scoreObj = Instantiate(txtWrongScore, pos, Quaternion.identity) as tk2dTextMesh;
		scoreObj.GetComponent<ScoreNotif>().PlayEffect();
	}

	bool IsWin(){
		// Example: with 5 targets, the fifth find makes this true.
		return itemFound == numOfMissingItems ? true : false;
	}
	
	bool IsWithinInfoBar(Vector2 ScreenFingerPos){
		// Tests the point against colliders in UI camera space; only the first collider returned
		// decides the result.
		Vector2 ScreenMenuPos = uiCam.ScreenCamera.ScreenToWorldPoint(ScreenFingerPos);
		Collider2D[] itemsCol = Physics2D.OverlapPointAll(ScreenMenuPos);
		foreach(Collider2D col in itemsCol){
			return col.gameObject.tag.Equals("InfoBar") ? true : false;
		}
		return false;
	}

	/// <summary>
	/// Maps a main-camera world point to UI camera world space through screen coordinates, so
	/// effects stay over the item while the main camera is zoomed or panned.
	/// </summary>
	Vector3 ParticlePosition(Vector3 currentPos){
		Vector3 worldToScreenPoint = mainCam.camera.WorldToScreenPoint(currentPos); //get cursor position on screen
		Vector3 screenToWorldPoint = uiCam.camera.ScreenToWorldPoint(worldToScreenPoint);
		return screenToWorldPoint;
	}

	/// <summary>
	/// An item in specialItemList maps to an album key built from the stage key and its list index;
	/// it counts as special only when that entry exists in either album collection and is not yet
	/// found.
	/// </summary>
	bool IsSpecialItem(GameObject obj){
		int idx = GetSpecialItemIndex(obj);
		if(idx != -100){
			string key = StageData.Instance.currentStage.info.key + "_Album_SpecialItem" + idx;
			print("SPECIAL ITEM KEY =" + key);
			SpecialItem item;
			if(AlbumData.Instance.kokoroItem.ContainsKey(key))
				item = AlbumData.Instance.kokoroItem[key];
			else if(AlbumData.Instance.tomoItem.ContainsKey(key))
				item = AlbumData.Instance.tomoItem[key];
			else{
				print("SPECIAL ALBUM DATA MISMATCH");
				return false;
			}

			if(!item.isFound){

				EventsManager.OnSpecialItemUnlocked(item.key);
				print("Special item Found");
				return true;
			}
		}
		print("Item Not Special");
		return false;
	}

	int GetSpecialItemIndex(GameObject obj){
		for(int i=0; i< specialItemList.Length; i++){
			if(obj == specialItemList[i]){
				return i;
			}
		}

		// -100 marks an object that is not in specialItemList.
		return -100;
	}

	string GetSpecialItemKey(int idx){ //idx : special item index ; 1-4
		string prefabName = StageData.Instance.currentStage.info.key;
		return prefabName + "_Album_SpecialItem" + idx;
	}
}
