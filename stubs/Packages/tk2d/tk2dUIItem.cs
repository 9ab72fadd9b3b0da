// Stand-in for 2D Toolkit's tk2dUIItem (Unikron Software): a clickable UI item. The host's click sends it
// OnPress(true) then OnPress(false) (NGUI-style host messages); pressing raises OnDown, releasing raises OnUp then OnRelease.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnUp;
	public event Action OnRelease;

	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			if (OnDown != null) OnDown();
		}
		else
		{
			if (OnUp != null) OnUp();
			if (OnRelease != null) OnRelease();
		}
	}
}
