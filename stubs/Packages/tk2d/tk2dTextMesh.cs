// Stand-in for 2D Toolkit's tk2dTextMesh: a text shown on screen; Commit applies pending changes at once.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1f, 1f, 1f, 1f);

	public void Commit()
	{
	}
}
