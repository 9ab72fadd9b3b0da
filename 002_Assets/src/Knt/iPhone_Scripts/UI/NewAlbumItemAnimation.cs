/*
 * Blinks the icon while the object is enabled. It shows the icon, then a coroutine that restarts
 * itself toggles it every 0.5 s, and disabling the object stops the coroutines and hides the icon.
 */
using UnityEngine;
using System.Collections;

public class NewAlbumItemAnimation : MonoBehaviour 
{
	public GameObject icon;
	
	void OnEnable()
	{ 					
		icon.SetActive(true);
		StartNewItemAnimation();
	}
	
	void OnDisable()
	{	
		StopAllCoroutines();
		icon.SetActive(false);
	}
	
	public void StartNewItemAnimation()
	{
		StartCoroutine(NewItemAnimation(0.5f, 0));
	}
	
	IEnumerator NewItemAnimation(float time, int idx)
	{
		yield return new WaitForSeconds(time);
		
		icon.SetActive(icon.activeSelf ? false : true);
		StartCoroutine(NewItemAnimation(time, idx + 1));
	}
}
