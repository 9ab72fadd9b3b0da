using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

// Runs blocking web calls on worker threads; their callbacks are queued to the dispatcher and run on the main thread.
public static class TTUnityThreadHelper
{
	static TTUnityThreadDispatcher dispatcher;

	// made on the main thread by CreateThread; the threads only queue to it
	public static TTUnityThreadDispatcher Dispatcher {
		get {
			return dispatcher;
		}
	}

	public static Thread CreateThread(Action action)
	{
		EnsureHelper();
		Thread thread = new Thread(() => action());
		thread.IsBackground = true;
		thread.Start();
		return thread;
	}

	static void EnsureHelper()
	{
		if(dispatcher == null)
		{
			GameObject helper = new GameObject("TTUnityThreadHelper");
			UnityEngine.Object.DontDestroyOnLoad(helper);
			dispatcher = helper.AddComponent<TTUnityThreadDispatcher>();
		}
	}
}

public class TTUnityThreadDispatcher : MonoBehaviour
{
	Queue<Action> actions = new Queue<Action>();

	public void Dispatch(Action action)
	{
		lock(actions)
		{
			actions.Enqueue(action);
		}
	}

	void Update()
	{
		while(true)
		{
			Action action;
			lock(actions)
			{
				if(actions.Count == 0) return;
				action = actions.Dequeue();
			}
			action();
		}
	}
}
