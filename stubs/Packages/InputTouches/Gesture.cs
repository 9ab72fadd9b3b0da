// Stand-in for InputTouches' Gesture (SongGameDev): static gesture events the game listens to. Touch input is
// the host's: it raises a short tap through Gesture.ShortTap(pos) (screen position in pixels).
using UnityEngine;

public class DragInfo
{
	public Vector2 pos;
	public Vector2 delta;
}

public class Tap
{
	public Vector2 pos;
}

public class Gesture : MonoBehaviour
{
	public delegate void ShortTapHandler(Vector2 pos);
	public static event ShortTapHandler onShortTapE;

	public delegate void LongTapHandler(Tap tap);
	public static event LongTapHandler onLongTapE;

	public delegate void DraggingStartHandler(DragInfo dragInfo);
	public static event DraggingStartHandler onDraggingStartE;

	public delegate void DraggingHandler(DragInfo dragInfo);
	public static event DraggingHandler onDraggingE;

	public delegate void DraggingEndHandler(DragInfo dragInfo);
	public static event DraggingEndHandler onDraggingEndE;

	public delegate void PinchHandler(float val);
	public static event PinchHandler onPinchE;

	public static void ShortTap(Vector2 pos)
	{
		if (onShortTapE != null) onShortTapE(pos);
	}
}
