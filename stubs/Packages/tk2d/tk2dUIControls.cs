// Stand-ins for 2D Toolkit's UI controls: tk2dUIToggleControl (a check box that flips when clicked),
// tk2dUIProgressBar (a bar showing 0..1), tk2dUILayout (a box with bounds) and tk2dUIScrollableArea (a scrolled list).
using UnityEngine;

public class tk2dUIToggleControl : MonoBehaviour
{
	public bool IsOn;

	void OnClick()
	{
		IsOn = !IsOn;
	}
}

public class tk2dUIProgressBar : MonoBehaviour
{
	private float percent;

	public float Value
	{
		get { return percent; }
		set { percent = Mathf.Clamp(value, 0f, 1f); }
	}
}

public class tk2dUILayout : MonoBehaviour
{
	public Vector3 bMin = new Vector3(0f, -1f, 0f);
	public Vector3 bMax = new Vector3(1f, 0f, 0f);

	public Vector3 GetMinBounds()
	{
		return new Vector3(Mathf.Min(bMin.x, bMax.x), Mathf.Min(bMin.y, bMax.y), Mathf.Min(bMin.z, bMax.z));
	}

	public Vector3 GetMaxBounds()
	{
		return new Vector3(Mathf.Max(bMin.x, bMax.x), Mathf.Max(bMin.y, bMax.y), Mathf.Max(bMin.z, bMax.z));
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	// the scene sets the list's content object; without a scene the area makes its own child for it
	public GameObject contentContainer;
	public float ContentLength;

	void Awake()
	{
		if (contentContainer == null)
		{
			contentContainer = new GameObject("contentContainer");
			contentContainer.transform.parent = transform;
		}
	}
}
