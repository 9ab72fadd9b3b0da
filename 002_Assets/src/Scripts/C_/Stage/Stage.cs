/// <summary>
/// Per-stage progress record whose locked and new flags persist in ES2 under the stage info key
/// plus _IsLocked and _IsNew. The constructor loads a saved flag when one exists; otherwise it
/// saves the passed locked value, and true for new. ClearData resets both flags in memory and
/// deletes the saved keys. UnlockStage and UpdateStageNotNew save their change at once.
/// </summary>
public class Stage
{
	public Stage ()
	{
	}

	public StageInfo info;
	public int numOfSpecialItem;
	public bool isLocked;
	public bool isFree;
	public bool isNew;

	string stageKeyLocked;
	string stagekeyFree;
	string stagekeyNew;

	public Stage(bool isfree, bool isLocked, StageInfo info, int numOfSpecialItem)
	{
		this.info = info;
		this.numOfSpecialItem = numOfSpecialItem;

		this.isFree = isfree;
		this.stageKeyLocked = info.key+"_IsLocked";
		this.stagekeyNew = info.key+"_IsNew";

		//if save exist, use save data
		//else use assigned data
		if(ES2.Exists(stageKeyLocked))
		{
			this.isLocked = ES2.Load<bool>(stageKeyLocked);
		}
		else
		{
			this.isLocked = isLocked;
			ES2.Save(isLocked,stageKeyLocked);
		}

		if(ES2.Exists(stagekeyNew))
		{
			this.isNew = ES2.Load<bool>(stagekeyNew);
		}
		else
		{
			this.isNew = true;
			ES2.Save(true,stagekeyNew);
		}
	}

	public void ClearData()
	{
		this.isLocked = true;
		this.isNew = true;

		if(ES2.Exists(this.stagekeyNew))
		{
			ES2.Delete(this.stagekeyNew);
		}

		if(ES2.Exists(this.stageKeyLocked))
		{
			ES2.Delete(this.stageKeyLocked);
		}
	}

	


	public void UnlockStage()
	{
		this.isLocked = false;
		ES2.Save(this.isLocked,this.stageKeyLocked);
	}

	public void UpdateStageNotNew()
	{
		UnityEngine.Debug.Log("update stage not new");
		this.isNew = false;
		ES2.Save(this.isNew,this.stagekeyNew);
	}
}
