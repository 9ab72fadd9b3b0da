// Stand-ins for NGUI's UILabel (a coloured text), UITexture (a picture) and UIScrollView (a scrolled panel).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
		// scrolls the panel back to its first row; no panel is drawn here, so there is no offset to undo
	}
}
