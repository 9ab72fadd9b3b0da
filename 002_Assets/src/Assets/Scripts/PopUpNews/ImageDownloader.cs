using UnityEngine;
using System.Collections;

public class ImageDownloader : MonoBehaviour {
    const float timeOut = 2f;
	public tk2dSprite portrait;

    private string imageID;
    private string imageURL;
    private float dowloadProbability;
    private int downloadCounter;
    private float startTime;

    tk2dSpriteCollectionData portraitData;

    public void DownloadImage(string id, string url, float dowloadProbability)
    {
        imageID = id;
        imageURL = url;
        this.dowloadProbability = dowloadProbability;
        // Reset on every call, retries included, so each attempt gets its own 2 seconds.
        startTime = Time.time;
        // With 0.25, roughly one call in four starts a download. Random.value can return exactly
        // 1, hence the separate test for 1.
        if (Random.value < dowloadProbability || dowloadProbability == 1) { // Either dowloadProbability is 1 or a random value falls below it.
			// Stopping first keeps at most one Downloading coroutine per component. Stopping by
			// name only works because it was started by name.
			StopCoroutine("Downloading");
			StartCoroutine("Downloading");
            downloadCounter ++;
        }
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
            if (Time.time > startTime + timeOut) // If we've taken too many seconds to get the image then cancel the download.
            {
                yield break; // This will stop the Coroutine.
            }
            yield return new WaitForSeconds(0.5f);
        }

		if(www.error == null){
			OnDownloadComplete(imageID, www.texture);
        }
		else if (downloadCounter < 3)
        {
			DownloadImage(imageID, imageURL, dowloadProbability);
        }
		else{
			Debug.LogError("Image: " + imageID + " cannot be downloaded.");
        }
    }

    void OnDownloadComplete(string imageID, Texture photo)
    {

        string[] artNames = new string[1];
        artNames[0] = imageID;
        Rect[] artRects = new Rect[1];
        // A 110 by 110 region anchored at its centre (55, 55).
        artRects[0] = new Rect(0, 0, 110, 110);
        Vector2[] artAnchors = new Vector2[1];
        artAnchors[0] = new Vector2(55, 55);
        portraitData = tk2dSpriteCollectionData.CreateFromTexture(photo, tk2dSpriteCollectionSize.ForTk2dCamera(), artNames, artRects, artAnchors);

		portrait.SetSprite(portraitData, imageID);

    }

    /// <summary>
    /// The sprite collection is created at runtime, so it is destroyed together with this
    /// component.
    /// </summary>
    void OnDestroy()
    {
        Destroy(portraitData);
    }

}
