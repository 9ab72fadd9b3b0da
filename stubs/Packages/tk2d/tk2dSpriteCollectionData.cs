// Stand-in for 2D Toolkit's tk2dSpriteCollectionData: a named list of sprite definitions. Collections built in the
// Unity editor are art the repository doesn't hold (they load blank); CreateFromTexture builds one at run time.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public class SpriteDefinition
	{
		public string name;
		public Texture texture;
		public Rect region;
		public Vector2 anchor;
	}

	public List<SpriteDefinition> spriteDefinitions = new List<SpriteDefinition>();

	public int GetSpriteIdByName(string name)
	{
		for (int i = 0; i < spriteDefinitions.Count; i++)
			if (spriteDefinitions[i].name == name) return i;
		return -1;
	}

	public static tk2dSpriteCollectionData CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, string[] names, Rect[] regions, Vector2[] anchors)
	{
		GameObject go = new GameObject("SpriteCollection");
		tk2dSpriteCollectionData data = go.AddComponent<tk2dSpriteCollectionData>();
		for (int i = 0; i < names.Length; i++)
		{
			SpriteDefinition def = new SpriteDefinition();
			def.name = names[i];
			def.texture = texture;
			def.region = regions[i];
			def.anchor = anchors[i];
			data.spriteDefinitions.Add(def);
		}
		return data;
	}
}

public class tk2dSpriteCollectionSize
{
	public static tk2dSpriteCollectionSize ForTk2dCamera()
	{
		return new tk2dSpriteCollectionSize();
	}
}
