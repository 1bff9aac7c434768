// Working replacement for NGUI: UILabel, a text widget (text, color codes, wrapping by line width and line count, effects).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
	}

	[SerializeField] string mText = string.Empty;
	[SerializeField] bool mEncoding = true;
	[SerializeField] int mLineWidth = 0;
	[SerializeField] int mMaxLineCount = 0;
	[SerializeField] bool mMultiline = true;
	[SerializeField] bool mPassword = false;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] Vector2 mEffectDistance = Vector2.one;
	[SerializeField] int mFontSize = 16;

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}

	/// <summary>Font size in pixels.</summary>
	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	/// <summary>Whether [RRGGBB] and [-] color codes in the text are read as colors (and take no room).</summary>
	public bool supportEncoding
	{
		get { return mEncoding; }
		set { mEncoding = value; }
	}

	/// <summary>Width in pixels after which lines wrap; 0 means no wrapping.</summary>
	public int lineWidth
	{
		get { return mLineWidth; }
		set { mLineWidth = value; }
	}

	/// <summary>Most lines shown; 0 means no limit.</summary>
	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set { mMaxLineCount = value; }
	}

	public bool multiLine
	{
		get { return mMultiline; }
		set { mMultiline = value; }
	}

	public bool password
	{
		get { return mPassword; }
		set { mPassword = value; }
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	public Vector2 effectDistance
	{
		get { return mEffectDistance; }
		set { mEffectDistance = value; }
	}

	/// <summary>
	/// The part of the text that is shown: the leading characters that fit in maxLineCount lines of lineWidth.
	/// Characters are not changed, so it is always a prefix of text.
	/// </summary>
	public string processedText
	{
		get
		{
			int shown;
			Layout(out shown);
			return mText.Substring(0, shown);
		}
	}

	/// <summary>Text size in font units: widest line by number of lines shown.</summary>
	public override Vector2 relativeSize
	{
		get
		{
			int shown;
			List<float> lines = Layout(out shown);
			float w = 0f;
			for (int i = 0; i < lines.Count; ++i) w = Mathf.Max(w, lines[i]);
			return new Vector2(w, Mathf.Max(1, lines.Count));
		}
	}

	// Width of one character in font units: full-width for CJK, half for the rest.
	static float CharWidth(char c)
	{
		return c >= '\u2E80' ? 1f : 0.5f;
	}

	// Length of a color code starting at i ("[RRGGBB]" or "[-]"), or 0.
	int CodeLength(int i)
	{
		if (!mEncoding || mText[i] != '[') return 0;
		if (i + 2 < mText.Length && mText[i + 1] == '-' && mText[i + 2] == ']') return 3;
		if (i + 7 < mText.Length && mText[i + 7] == ']')
		{
			for (int j = 1; j <= 6; ++j)
				if (!System.Uri.IsHexDigit(mText[i + j])) return 0;
			return 8;
		}
		return 0;
	}

	// Breaks the text into lines; returns each line's width and how many characters are shown.
	List<float> Layout(out int shown)
	{
		List<float> lines = new List<float>();
		float scale = Mathf.Abs(cachedTransform.localScale.x);
		float maxWidth = (mLineWidth > 0 && scale > 0f) ? mLineWidth / scale : 0f;
		float width = 0f;
		int i = 0;
		shown = mText.Length;
		while (i < mText.Length)
		{
			int code = CodeLength(i);
			if (code > 0) { i += code; continue; }
			char c = mText[i];
			bool newLine = false;
			if (c == '\n')
			{
				if (mMultiline) newLine = true;
				else { ++i; continue; }
			}
			else
			{
				float cw = CharWidth(c);
				if (maxWidth > 0f && width > 0f && width + cw > maxWidth && mMultiline) newLine = true;
				else { width += cw; ++i; continue; }
			}
			lines.Add(width);
			width = 0f;
			if (mMaxLineCount > 0 && lines.Count >= mMaxLineCount)
			{
				shown = i;
				return lines;
			}
			if (c == '\n') ++i;
		}
		lines.Add(width);
		return lines;
	}
}
