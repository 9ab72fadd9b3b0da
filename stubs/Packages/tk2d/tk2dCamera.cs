// Stand-ins for 2D Toolkit's tk2dCamera (an orthographic camera with a zoom factor) and tk2dCameraAnchor
// (keeps an object at a screen corner of its camera).
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	private float zoomFactor = 1f;
	private float baseOrthographicSize;

	public float ZoomFactor
	{
		get { return zoomFactor; }
		set { zoomFactor = Mathf.Max(0.01f, value); }
	}

	public Camera ScreenCamera
	{
		get { return GetComponent<Camera>(); }
	}

	void Awake()
	{
		if (GetComponent<Camera>() == null) gameObject.AddComponent<Camera>();
		baseOrthographicSize = ScreenCamera.orthographicSize;
	}

	void LateUpdate()
	{
		UpdateCameraMatrix();
	}

	public void UpdateCameraMatrix()
	{
		ScreenCamera.orthographicSize = baseOrthographicSize / zoomFactor;
	}
}

public class tk2dCameraAnchor : MonoBehaviour
{
	public void ForceUpdateTransform()
	{
		// the anchor follows its camera's screen edge; nothing is drawn here, so its place stays as set
	}
}
