using System.Collections.Generic;
using UnityEngine;

public class TTFSMSystemMonoBehaviour : MonoBehaviour
{
	List<TTFSMState> states = new List<TTFSMState>();
	TTFSMState previousState;

	public TTFSMState CurrentState { get; private set; }

	public void AddState(TTFSMState state)
	{
		if(!states.Contains(state)) states.Add(state);
	}

	public void GoToState(TTFSMState state)
	{
		if(CurrentState != null) CurrentState.OnExit();
		previousState = CurrentState;
		CurrentState = state;
		if(CurrentState != null) CurrentState.OnEnter();
	}

	public void GoToPreviousState()
	{
		GoToState(previousState);
	}
}
