using System;

[Serializable]
public class TTFSMState
{
	public virtual void OnEnter()
	{
	}

	public virtual void OnExit()
	{
	}
}
