/// <summary>
/// Description of one stage, with its resource names and a save key built from chapter and id. The
/// bool chapter picks Kokoro or Tomo; true with id 3 gives KnT_Kokoro_Stage3. GetNeighborId builds
/// the same key for id+1 on "NEXT" and id-1 on any other string.
/// </summary>
public class StageInfo
{
	public string title;
	public string icon;
	public string prefabName;
	public string spriteCollectionName;
	public string albumDataPath;
	public string key;
	public int id;
	public string chapter;

	public StageInfo(bool chapter,int id,string title,string icon,string prefabName,string spriteCollectionName,string albumDataPath)
	{
		this.chapter = chapter ? "Kokoro" : "Tomo";
		this.key = (chapter ? "KnT_Kokoro" : "KnT_Tomo")+"_Stage"+id.ToString();
		this.id = id;
		this.title = title;
		this.icon = icon;
		this.prefabName = prefabName;
		this.spriteCollectionName = spriteCollectionName;
		this.albumDataPath = "AlbumData/"+albumDataPath;
	}

	public string GetNeighborId (string nextOrPrev)
	{
		int neighborId = nextOrPrev.Equals("NEXT") ? this.id + 1 : this.id - 1;
		string key = (this.chapter.Equals("Kokoro") ? "KnT_Kokoro" : "KnT_Tomo")+"_Stage"+neighborId.ToString();
		
		return key;
	}
}
