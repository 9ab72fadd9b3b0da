using UnityEngine;
using System.Collections;

public class ImagePopUpDownloader : MonoBehaviour {
    /// <summary>
    /// A 10-second budget per attempt, measured from the last DownloadImage call.
    /// </summary>
    const float timeOut = 10f;
    public tk2dSprite image;
    private string imageID;
    private string imageURL;
    private int downloadCounter;
    private float startTime;

    tk2dSpriteCollectionData portraitData;

    public void DownloadImage(string id, string url)
    {
        imageID = id;
        imageURL = url;
        startTime = Time.time;
			// Restarting keeps only one download running per component.
			StopCoroutine("Downloading");
			StartCoroutine("Downloading");
            downloadCounter ++;
    }

	public void DestroyImageData(){
		Destroy(portraitData);
	}

    IEnumerator Downloading()
    {

		WWW www;
		www = new WWW (imageURL);

        while (www.progress < 1 && !www.isDone) // The second condition "&& !www.isDone" fixes a rare problem where the curl stalls at exactly 0.9 progress and never downloads the image.
        {
            if (Time.time > startTime + timeOut) // If we've taken too many seconds to get the image then cancel the download and report the time out.
            {
                print("TIME OUT!!");
                // A timeout raises OnTimeOut, while success and final failure both raise
                // OnDownloadComplete. A retry raises neither.
                EventsManager.OnTimeOut();
                yield break; // This will stop the Coroutine.
            }
            yield return new WaitForSeconds(0.5f);
        }

		if(www.error == null){
			OnDownloadComplete(imageID, www.texture);
        }
		else if (downloadCounter < 3)
        {
			DownloadImage(imageID, imageURL);
        }
		else{
            Debug.LogError("Image: " + imageID + " cannot be downloaded.");
            // Final failure still raises OnDownloadComplete so listeners stop their loading state.
            EventsManager.OnDownloadComplete();
        }
    }

    void OnDownloadComplete(string imageID, Texture photo)
    {
        string[] artNames = new string[1];
        artNames[0] = imageID;
        Rect[] artRects = new Rect[1];
        // A 512 by 256 region anchored at its centre (256, 128).
        artRects[0] = new Rect(0, 0, 512, 256);
        Vector2[] artAnchors = new Vector2[1];
        artAnchors[0] = new Vector2(256, 128);
        portraitData = tk2dSpriteCollectionData.CreateFromTexture(photo, tk2dSpriteCollectionSize.ForTk2dCamera(), artNames, artRects, artAnchors);

		image.SetSprite(portraitData, imageID);
        EventsManager.OnDownloadComplete();
        print("OnDownloadComplete");
    }

    void OnDestroy()
    {
        Destroy(portraitData);
    }

}
