// Stand-in for NGUI's example DownloadTexture: downloads the picture at url with WWW and shows it on the
// object's UITexture.
using System.Collections;
using UnityEngine;

public class DownloadTexture : MonoBehaviour
{
	public string url;

	IEnumerator Start()
	{
		WWW www = new WWW(url);
		yield return www;
		UITexture ut = GetComponent<UITexture>();
		if (string.IsNullOrEmpty(www.error) && ut != null) ut.mainTexture = www.texture;
	}
}
