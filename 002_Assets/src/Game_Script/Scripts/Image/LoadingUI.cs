/*
 * Drives a loading screen: music is silenced on wake, Start begins loading the next scene, and
 * each frame copies the load's progress into the tk2d progress bar.
 */
using UnityEngine;
using System.Collections;

public class LoadingUI : MonoBehaviour 
{	
	public GameObject loadingBar;
	
	public AsyncOperation async;
	
	private float progress;
	
	void Awake()
	{
		AudioController.SetCategoryVolume("Music", 0);
	}

	void OnDestroy()
	{
		// Music is unmuted on teardown only when the music setting is on.
		if (AudioManager.Instance.isMusicOn)
			AudioManager.Instance.UnmuteMusic();
	}
	
	IEnumerator Start()
	{
	    async = SceneManager.Instance.TransferSceneWithLoading(SceneManager.Instance.nextScene);
	    yield return async;
	}
	
	void Update()
	{
		progress = async.progress;
		loadingBar.gameObject.GetComponent<tk2dUIProgressBar>().Value = progress;
	}
}
