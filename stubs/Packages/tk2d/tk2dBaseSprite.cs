// Stand-in for 2D Toolkit's tk2dBaseSprite and tk2dSprite: which sprite of which collection is shown, with tint and scale.
using UnityEngine;

// a sprite draws through a MeshRenderer, there as soon as the sprite is added (as 2D Toolkit requires it)
[RequireComponent(typeof(MeshRenderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Vector3 scale = new Vector3(1f, 1f, 1f);

	public bool SetSprite(string spriteName)
	{
		if (Collection == null) return false;
		int id = Collection.GetSpriteIdByName(spriteName);
		if (id < 0) return false;
		spriteId = id;
		return true;
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		Collection = newCollection;
		spriteId = newSpriteId;
	}

	public bool SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		Collection = newCollection;
		return SetSprite(spriteName);
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}
