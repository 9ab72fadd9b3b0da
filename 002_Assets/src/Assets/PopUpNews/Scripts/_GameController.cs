/*
 * Controls stage play: it loads the stage prefab named in the current stage data, handles the
 * pause and hint buttons, and pans and pinch-zooms the main camera between zoom 1 and 3. Two
 * camera anchors mark the view edges; their positions in Start become limits, and after each drag
 * or zoom the camera is shifted so the edges stay inside them. A hint asks for confirmation, then
 * on the use-hint event zooms out to 1 if needed before raising show-hint and continue. The static
 * isPause flag is also read by Stages, which ignores taps while it is set.
 */
using UnityEngine;
using System.Collections;

public class _GameController : MonoBehaviour {

	public tk2dCamera _camera;

	public tk2dUIItem btnPause;
	public tk2dUIItem btnHint;

	/// <summary>
	/// The anchors follow the view corners through tk2dCameraAnchor, so their positions give the
	/// visible edges at the current zoom.
	/// </summary>
	public GameObject upperRightAnchor;//Second
	public GameObject lowerLeftAnchor;//First

	private float _leftCameraLimit;
	private float _rightCameraLimit;
	private float _topCameraLimit;
	private float _bottomCameraLimit;

	public float _currentZoom; //current camera zoom factor
	private readonly float _defaultZoom = 1.0f; //Zoom factor default 1
	private readonly float _maxZoom = 3f;
	
	/// <summary>
	/// The zoom change is the pinch magnitude times this factor; example: a pinch of -100 adds 0.25
	/// to the zoom.
	/// </summary>
	private readonly float _zoomFactor = 0.0025f;
	private readonly float _dragFactor = 3.25f; //seberapa cepat geser
	private readonly float _zoomOutHintTime = 0.25f;
	
	public static bool isPause;

	public GameObject useHintBox;

	void Awake(){
		// With no hints left, the hint button shows its pressed sprite.
		if(GameData.Instance.hint == 0)
			DisableHint();

	}


	// Use this for initialization
	void Start () {	
		if(GameData.Instance.isMusicOn)
			AudioManager.Instance.UnmuteMusic();

		isPause = false;

		//set camera limit, use upperRightAnchor and lowerLeftAnchor
		_leftCameraLimit = lowerLeftAnchor.transform.position.x;
		_rightCameraLimit = upperRightAnchor.transform.position.x;
		_topCameraLimit = upperRightAnchor.transform.position.y;
		_bottomCameraLimit = lowerLeftAnchor.transform.position.y;
		
		_currentZoom = _camera.ZoomFactor;
		
		
		print("stagename" + StageData.Instance.currentStage.info.prefabName);
		GameObject stage = Instantiate(Resources.Load("StageCollection/" + StageData.Instance.currentStage.info.prefabName)) as GameObject;
		
		EventsManager.OnStartGame();
		
		// Deactivating and reactivating the new stage runs its OnDisable and OnEnable again after
		// OnStartGame has been raised.
		stage.SetActive(false);
		stage.SetActive(true);

	}

	void OnEnable(){

		Gesture.onPinchE += OnZoom;
		Gesture.onDraggingE += OnDrag;
		
		btnPause.OnUp += PauseGame;
		btnHint.OnUp += UseHintConfirmation;

		EventsManager.continueGameE += ContinueGame;
		EventsManager.useHintE += UseHint;
	}

	void OnDisable(){
		Gesture.onDraggingE -= OnDrag;
		Gesture.onPinchE -= OnZoom;
		
		btnPause.OnUp -= PauseGame;		
		btnHint.OnUp -= UseHintConfirmation;

		EventsManager.continueGameE -= ContinueGame;
		EventsManager.useHintE -= UseHint;
		StopAllCoroutines();
	}

	void DisableHint(){
		string sprite = btnHint.GetComponent<ButtonEffect>().pressedSprite;
		btnHint.GetComponent<tk2dSprite>().SetSprite(sprite);
	}

	void UseHint ()
	{
		// Exact comparison with 1: any other zoom first tweens back to 1 over 0.25 s, then calls
		// ShowHint.
		if(_currentZoom != _defaultZoom){
			OnHintZoomOut();
		}else{
			ShowHint();
		}
	}
	
	void OnHintZoomOut(){
		iTween.ValueTo(gameObject, iTween.Hash("from", _currentZoom, "to", _defaultZoom, "time", _zoomOutHintTime, "onupdate", "OnHintZoomOutUpdate", "onComplete", "ShowHint", "onCompleteTarget", gameObject));
	}
	
	//callback handling zoomout
	void OnHintZoomOutUpdate(float zoom){
		// Each tween step applies the zoom and re-clamps the camera, so the view stays inside the
		// limits while zooming out.
		this._camera.ZoomFactor = zoom;
		ZoomValidator();
	}

	void ShowHint(){
		// _currentZoom is set here because the tween changes only the camera's factor.
		_currentZoom = _defaultZoom;		
		StartCoroutine(ShowHintEnum());
	}

	IEnumerator ShowHintEnum(){
		// After 0.25 s it raises show-hint, which Stages handles, then continue-game, which clears
		// isPause; the button is greyed if no hints remain.
		yield return new WaitForSeconds(0.25f);
		EventsManager.OnShowHint();
		EventsManager.OnContinueGame();
		if(GameData.Instance.hint == 0)
			DisableHint();
	}

	void UseHintConfirmation ()
	{
		// Pauses and opens the confirmation box only when unpaused with hints left; isPause stays
		// set until the continue event arrives.
		if(!isPause && GameData.Instance.hint > 0){
			isPause = true;
			EventsManager.OnPauseGameByEvent();
			useHintBox.SetActive(true);
		}
		if(GameData.Instance.hint == 0)
			DisableHint();
	}

	IEnumerator Unpause(){
		yield return new WaitForSeconds(0.5f);
		isPause = false;
	}

	void PauseGame(){
		if(!isPause){
			isPause = true;			
			EventsManager.OnPauseGame();
		}
	}

	void ContinueGame(){
		print("CONTINUE GAME GAME CONTROLLER");
		isPause = false;
	}

	void OnDrag(DragInfo info) {
		// Panning works only when zoomed in beyond 1.
		if(!isPause && _currentZoom > 1f){
			float worldDeltaX = info.delta.x / Screen.width; //calculate swipe distance in world coordinate (portrait mode)
			float factorDelta2X = worldDeltaX * _dragFactor;
			
			float worldDeltaY = info.delta.y / Screen.height; //calculate swipe distance in world coordinate (portrait mode)
			float factorDelta2Y = worldDeltaY * _dragFactor;

			float cameraPosX = _camera.gameObject.transform.localPosition.x - factorDelta2X;
			float cameraPosY = _camera.gameObject.transform.localPosition.y - factorDelta2Y;
			float cameraPosZ = _camera.gameObject.transform.localPosition.z;
			
			// The anchors move with the camera, so shifting them by the same delta predicts where
			// the view edges would land.
			float newCamLeftLimitPos = lowerLeftAnchor.transform.position.x - factorDelta2X;
			float newCamRightLimitPos = upperRightAnchor.transform.position.x - factorDelta2X;
			float newCamUpLimitPos = upperRightAnchor.transform.position.y - factorDelta2Y;
			float newCamBottomLimitPos = lowerLeftAnchor.transform.position.y - factorDelta2Y;
			
			//penyesuain supaya camera tidak kebablasan (gradually stops when reach dimaximum limit)
			if(newCamLeftLimitPos <= _leftCameraLimit){
				float leftDeltaX = newCamLeftLimitPos - _leftCameraLimit;
				cameraPosX -= leftDeltaX;
			}else if(newCamRightLimitPos >= _rightCameraLimit){
				float rightDeltaX = newCamRightLimitPos - _rightCameraLimit;
				cameraPosX -= rightDeltaX;
			}
			
			if(newCamBottomLimitPos <= _bottomCameraLimit){
				float bottomDeltaY = newCamBottomLimitPos - _bottomCameraLimit;
				cameraPosY -= bottomDeltaY;
			}else if(newCamUpLimitPos >= _topCameraLimit){
				float upDeltaY = newCamUpLimitPos - _topCameraLimit;
				cameraPosY -= upDeltaY;
			}
			
			Vector3 pos = new Vector3(cameraPosX, cameraPosY, cameraPosZ);
			_camera.gameObject.transform.localPosition = pos;
		}
	}
	
	void OnZoom(float magnitude) {	
		if(!isPause){
			// Zooming in (negative magnitude) passes below the maximum, and any change passes
			// above the default; at the default only zooming in passes.
			if((magnitude<0 && _currentZoom < _maxZoom) || _currentZoom > _defaultZoom){
				_currentZoom -= magnitude * _zoomFactor;

				if(_currentZoom > _maxZoom){
					_currentZoom = _maxZoom;
				}else if(_currentZoom < _defaultZoom){
					_currentZoom = _defaultZoom;
					// Reaching the default zoom re-centres the camera at the origin.
					_camera.gameObject.transform.position = Vector3.zero;
				}
				
				_camera.ZoomFactor = _currentZoom;
				ZoomValidator();
			}
		}
	}

	void ZoomValidator(){
		// The camera matrix and anchors are updated first, so the anchor positions read below
		// reflect the new zoom.
		_camera.UpdateCameraMatrix();
		upperRightAnchor.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();
		lowerLeftAnchor.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();

		float cameraPosX = _camera.gameObject.transform.position.x;
		float cameraPosY = _camera.gameObject.transform.position.y;
		float cameraPosZ = _camera.gameObject.transform.position.z;
		
		float newCamLeftLimitPos = lowerLeftAnchor.transform.position.x;
		float newCamRightLimitPos = upperRightAnchor.transform.position.x;
		float newCamUpLimitPos = upperRightAnchor.transform.position.y;
		float newCamBottomLimitPos = lowerLeftAnchor.transform.position.y;
		
		//penyesuain supaya camera tidak kebablasan (gradually stops when reach dimaximum limit)
		if(newCamLeftLimitPos < _leftCameraLimit){
			float leftDeltaX = newCamLeftLimitPos - _leftCameraLimit;
			cameraPosX -= leftDeltaX;
		}else if(newCamRightLimitPos > _rightCameraLimit){
			float rightDeltaX = newCamRightLimitPos - _rightCameraLimit;
			cameraPosX -= rightDeltaX;
		}
		
		if(newCamBottomLimitPos < _bottomCameraLimit){
			float bottomDeltaY = newCamBottomLimitPos - _bottomCameraLimit;
			cameraPosY -= bottomDeltaY;
		}else if(newCamUpLimitPos > _topCameraLimit){
			float upDeltaY = newCamUpLimitPos - _topCameraLimit;
			cameraPosY -= upDeltaY;
		}
		
		Vector3 pos = new Vector3(cameraPosX, cameraPosY, cameraPosZ);
		_camera.gameObject.transform.position = pos;
	}

	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)){
		}
	}
}
