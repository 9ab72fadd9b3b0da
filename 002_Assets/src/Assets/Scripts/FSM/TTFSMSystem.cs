using System.Collections.Generic;

public class TTFSMSystem
{
	List<TTFSMState> states = new List<TTFSMState>();

	public TTFSMState CurrentState { get; private set; }

	public void AddState(TTFSMState state)
	{
		if(!states.Contains(state)) states.Add(state);
	}

	public void GoToState(TTFSMState state)
	{
		if(CurrentState != null) CurrentState.OnExit();
		CurrentState = state;
		if(CurrentState != null) CurrentState.OnEnter();
	}
}
