/*
 * Steps through a list of pages with next, previous and close buttons and the Escape key, keeping
 * one page active at a time. Going past the last page, or closing, moves to stage selection. The
 * previous button shows the PrevBtnSpritePressed sprite on the first page and while pressed, and
 * the normal sprite elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;

public class HowToPlayManager : MonoBehaviour {
	
	public tk2dUIItem btnNext;
	public tk2dUIItem btnPrev;
	public tk2dUIItem btnClose;
	public tk2dSprite btnPrevImg;
	
	public List<GameObject> objList;
	
	int length;
	int idx;
	
	GameObject prevScene;
	GameObject currentScene;
	
	void OnEnable(){
		btnNext.OnUp += Next;
		btnPrev.OnDown += OnPrevDown;
		btnPrev.OnUp += OnPrevUp;
		btnClose.OnUp += Back;
	}
	
	void OnDisable(){
		btnNext.OnUp -= Next;
		btnPrev.OnDown -= OnPrevDown;
		btnPrev.OnUp -= OnPrevUp;
		btnClose.OnUp -= Back;
	}
	
	// Use this for initialization
	void Start () {
		idx = 0;
		length = objList.Count;
		// objList[0] throws when the list is empty, so at least one page is required.
		currentScene = objList[idx];
		PrevBtnSpritePressed();
		currentScene.gameObject.SetActive(true);
	}
	
	void Next(){
		// Example with 3 pages: at idx 2 the test 3 < 3 fails, so Next goes to stage selection
		// instead of advancing.
		if(idx + 1 < length){
			prevScene = currentScene;
			idx++;
			currentScene = objList[idx];
			prevScene.gameObject.SetActive(false);
			currentScene.gameObject.SetActive(true);
			PrevBtnSpriteToNormal();
		}else{
			SceneManager.Instance.TransferScene(SceneManager.SceneName.SELECTSTAGE);
		}
	}
	
	void Prev(){
		if(idx - 1 >= 0){
			EventsManager.OnSound_ButtonClick();
			prevScene = currentScene;
			idx--;
			currentScene = objList[idx];
			prevScene.gameObject.SetActive(false);
			currentScene.gameObject.SetActive(true);
			PrevBtnSpritePressed();
		}
	}

	void OnPrevDown(){
		if(idx - 1 >= 0){
			PrevBtnSpritePressed();
		}
	}

	void OnPrevUp(){
		Prev();		
		// Prev has already moved the index, so this restores the normal sprite unless it landed on
		// the first page.
		if(idx > 0){
			PrevBtnSpriteToNormal();}
	}

	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)){
			Back();
		}
	}
	
	void Back(){
		SceneManager.Instance.TransferScene(SceneManager.SceneName.SELECTSTAGE);
	}

	void PrevBtnSpriteToNormal(){
		btnPrev.GetComponent<tk2dSprite>().SetSprite("back-button1");
	}

	void PrevBtnSpritePressed(){
		btnPrev.GetComponent<tk2dSprite>().SetSprite("back-button_home1");
	}
}
