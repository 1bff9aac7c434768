// Working replacement for NGUI: UISpriteAnimation, steps the sprite on its object through the atlas
// sprites whose names start with namePrefix, at framesPerSecond.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] int mFPS = 30;
	[SerializeField] string mPrefix = string.Empty;
	[SerializeField] bool mLoop = true;

	UISprite mSprite;
	float mDelta = 0f;
	int mIndex = 0;
	bool mActive = true;
	UIAtlas mListAtlas;
	readonly List<string> mSpriteNames = new List<string>();

	public int framesPerSecond
	{
		get { return mFPS; }
		set { mFPS = value; }
	}

	public string namePrefix
	{
		get { return mPrefix; }
		set
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}

	public bool loop
	{
		get { return mLoop; }
		set { mLoop = value; }
	}

	/// <summary>True while enabled and not stopped at the end of a non-looping run.</summary>
	public bool isPlaying { get { return enabled && mActive; } }

	void Start() { RebuildSpriteList(); }

	void Update()
	{
		if (mSprite == null || mListAtlas != mSprite.atlas) RebuildSpriteList();
		if (!mActive || mSpriteNames.Count <= 1 || mFPS <= 0) return;

		mDelta += Time.deltaTime;
		float rate = 1f / mFPS;
		while (mActive && rate <= mDelta)
		{
			mDelta -= rate;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = mLoop;
			}
			if (mActive) mSprite.spriteName = mSpriteNames[mIndex];
		}
	}

	void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		mListAtlas = (mSprite != null) ? mSprite.atlas : null;
		if (mListAtlas == null) return;
		List<UIAtlas.Sprite> sprites = mListAtlas.spriteList;
		for (int i = 0, imax = sprites.Count; i < imax; ++i)
		{
			UIAtlas.Sprite sp = sprites[i];
			if (string.IsNullOrEmpty(mPrefix) || sp.name.StartsWith(mPrefix)) mSpriteNames.Add(sp.name);
		}
		mSpriteNames.Sort();
	}

	/// <summary>Starts again from the first frame and plays.</summary>
	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		if (mSprite == null || mListAtlas != mSprite.atlas) RebuildSpriteList();
		if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[mIndex];
	}
}
