// Working replacement for NGUI: UISprite, a widget showing one sprite of an atlas (name, atlas, type, fill amount).
using UnityEngine;

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
	}

	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	[SerializeField] Type mType = Type.Simple;
	[SerializeField] float mFillAmount = 1f;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public Type type
	{
		get { return mType; }
		set { mType = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	/// <summary>The atlas entry for the current sprite name, or null.</summary>
	public UIAtlas.Sprite GetAtlasSprite()
	{
		return (mAtlas != null && !string.IsNullOrEmpty(mSpriteName)) ? mAtlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>Snaps to whole pixels and, for simple and filled sprites, scales to the sprite's size in the atlas.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UIAtlas.Sprite sp = GetAtlasSprite();
		if (sp == null || (mType != Type.Simple && mType != Type.Filled)) return;
		Transform t = cachedTransform;
		Vector3 scale = t.localScale;
		scale.x = Mathf.Max(1f, Mathf.Round(sp.outer.width));
		scale.y = Mathf.Max(1f, Mathf.Round(sp.outer.height));
		scale.z = 1f;
		t.localScale = scale;
	}
}
