// Working replacement for NGUI: UIAtlas, the named sprites a UISprite picks from.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = string.Empty;
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
		public Rect inner = new Rect(0f, 0f, 1f, 1f);
	}

	[SerializeField] List<Sprite> sprites = new List<Sprite>();

	public List<Sprite> spriteList
	{
		get { return sprites; }
		set { sprites = value; }
	}

	/// <summary>The sprite with that name, or null when the atlas has none.</summary>
	public Sprite GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0, imax = sprites.Count; i < imax; ++i)
		{
			Sprite s = sprites[i];
			if (s != null && s.name == name) return s;
		}
		return null;
	}
}
