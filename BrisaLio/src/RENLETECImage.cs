/*
 * Reads a palette-indexed image from StreamingAssets/Res, maps its indexes through a chosen
 * palette to 32-bit ARGB values and shows the result as a Texture2D on the material of go. Start
 * fixes the required order: Load fills the size, palettes and index data, SetPalette picks a
 * palette, and only then can allocTexture2D look up colors. The file holds four Int32 values
 * (flags, width, height, data count), a palette count byte, a UInt32 palette length, the palettes,
 * then one index per pixel whose byte width depends on the palette length. Load and LoadImage
 * swallow exceptions, so a bad file leaves fields partly set.
 */
using System;
using System.IO;
using UnityEngine;

public class RENLETECImage : MonoBehaviour
{
	public GameObject go;

	public Material mat;

	private uint[] m_bData;

	private uint[][] m_pal;

	private int m_flags;

	private int m_dataSize;

	private int m_count;

	private int m_width;

	private int m_height;

	/// <summary>
	/// -1 means no palette is chosen yet, so the first SetPalette(0) succeeds.
	/// </summary>
	private int m_palCurrent = -1;

	private void Start()
	{
        this.mat = this.go.renderer.material;
        this.Load("3.renletec");
        this.SetPalette(0);
        Texture2D tex = this.allocTexture2D();
        this.mat.mainTexture = tex;
	}
    public float max(float a, float b)
    {
        if (a > b)
            return a;
        else return b;
    }
    /// <summary>
    /// Sets red, green and blue of every mip-0 pixel to that pixel's largest channel, e.g. (0.2,
    /// 0.7, 0.4) becomes (0.7, 0.7, 0.7); alpha is kept, and the caller must call Apply for the
    /// change to take effect.
    /// </summary>
    public Texture2D setMipLevel(Texture2D tex, int index)
    {
        Color[] c = tex.GetPixels(0);
        for (int i = 0; i < c.Length; i++)
        {
            float rgb = this.max(c[i].r, c[i].g);
            float rgb1 = this.max(rgb, c[i].b);
            c[i].r = rgb1;
            c[i].g = rgb1;
            c[i].b = rgb1;
        }
        tex.SetPixels(c, 0);
       return tex;
    }
	public void DiscardGliData()
	{
		this.m_bData = null;
		this.m_pal = null;
	}
    public Texture2D allocTexture2D()
    {
        Texture2D result = null;
        uint[] array = null;
        // array is always null here, so a texture is always built from the current palette.
        if (array == null)
        {
            array = this.BuildRle8bFrm(this.m_width * this.m_height, -1, false);
            result = this.createTexture2D(array, this.m_width, this.m_height);
        }
        return result;
    }
    /// <summary>
    /// Reads the buffer row by row and writes buffer row i at y = h - i, flipping it vertically. A
    /// value of 0, or one with a zero alpha byte, becomes transparent white; otherwise the bytes
    /// unpack as ARGB, so 0x80FF0000 gives alpha 128 and pure red.
    /// </summary>
    public Texture2D createTexture2D(uint[] buf, int w, int h)
    {
        Texture2D tex = new Texture2D(w, h, TextureFormat.ARGB32, false);
        int ba = 0;
        for (int i = 0; i < h; i++)
        {
            for (int k = 0; k < w; k++)
            {
                Color32 pixelColor = new Color32();
                if (buf[ba] == 0U)
                {
                    pixelColor = Color.white;
                    pixelColor.a = 0;
                }
                else if (((buf[ba] & 4278190080U) >> 24) == 0U)
                {
                    pixelColor = Color.white;
                    pixelColor.a = 0;
                }
                else
                {
                    pixelColor.a = (byte)((long)((buf[ba] & 4278190080U) >> 24));
                    pixelColor.r = (byte)((buf[ba] & 16711680U) >> 16);
                    pixelColor.g = (byte)((buf[ba] & 65280U) >> 8);
                    pixelColor.b = (byte)(buf[ba] & 255U);
                }
                tex.SetPixel(k, h - i, pixelColor);
                ba++;
            }
        }
        tex.Apply();
        return tex;
    }

    /// <summary>
	/// Load the specified name.
	/// </summary>
	/// <param name="name">Name.</param>
	public void Load(string name)
	{
		// The path is the StreamingAssets folder plus Res and the file name; a missing file is
		// ignored without error.
		string name_coded = RENLETECImage.getFileRootPath() + "Res//" + name;

		try
		{
			FileInfo t = new FileInfo(name_coded);
			if (t.Exists)
			{
				BinaryReader s = new BinaryReader(t.Open(FileMode.Open));
				this.LoadImage(s);
				s.Close();
			}
		}
		catch (Exception)
		{
		}
	}

    /// <summary>
    /// Maps data entries to pixels one to one and stops after size pixels. An index not below the
    /// palette length, or a failed lookup, yields 0, which createTexture2D draws as transparent;
    /// with grayPic each color passes through getGrayRGB.
    /// </summary>
    private uint[] BuildRle8bFrm(int size, int alphaValue = -1, bool grayPic = false)
	{
		int pixel = 0;
		uint[] pixels = new uint[this.m_width * this.m_height];
		uint[] palette = null;
		palette = this.m_pal[this.m_palCurrent];
		int dataIndex = 0;
		while (pixel < size)
		{
			uint color;
			if ((ulong)this.m_bData[dataIndex] >= (ulong)((long)palette.Length))
			{
				dataIndex++;
				color = 0U;
			}
			else
			{
				color = 0U;
				try
				{
					color = palette[(int)this.m_bData[dataIndex]];
				}
				catch (Exception ex)
				{
					Z_Tools.DebugLogError(string.Empty + ex.Message + ">>>" + ex.StackTrace, null);
					LogSender.getInstants().sendLogError("Excption", "RENLETECImanager: " + ex.Message + " >>> " + ex.StackTrace);
				}
				dataIndex++;
			}
			if (grayPic)
			{
				pixels[pixel++] = RENLETECImage.getGrayRGB(color);
			}
			else
			{
				pixels[pixel++] = color;
			}
		}
		return pixels;
	}

    public static uint max(uint a, uint b)
    {
        if (a > b)
            return a;
        else return b;
    }
    /// <summary>
    /// Keeps alpha and sets each color byte to the largest of the three, e.g. 0xFF336699 becomes
    /// 0xFF999999.
    /// </summary>
    public static uint getGrayRGB(uint color)
    {
        uint _a = color >> 24;
        uint _r = (color >> 16) & 255;
        uint _g = (color >> 8) & 255;
        uint _b = color & 255;
        uint max = RENLETECImage.max(_r, _g);
        max = RENLETECImage.max(max, _b);
        return (_a << 24) | ((max << 16) | (max << 8) | max);

    }

    private static string fileRootPath = string.Empty;
    private static string getFileRootPath()
    {
        if (string.IsNullOrEmpty(fileRootPath))
        {   
            fileRootPath = Application.streamingAssetsPath + "/";
        }
        return fileRootPath;
    }

    private void LoadImage(BinaryReader dis)
    {
        try
        {
            this.m_flags = dis.ReadInt32();
            this.m_width = dis.ReadInt32();
            this.m_height = dis.ReadInt32();
            this.m_dataSize = dis.ReadInt32();
            int paletteCount = dis.ReadByte();
            uint paletteLength = dis.ReadUInt32();
            this.m_pal = new uint[paletteCount][];
            for (int i = 0; i < paletteCount; i++)
            {
                this.m_pal[i] = new uint[paletteLength];
                for (int k = 0; k < (int)paletteLength; k++)
                {
                    this.m_pal[i][k] = dis.ReadUInt32();
                }
            }
            // Index width follows the palette length: more than 65535 entries uses four bytes,
            // more than 255 uses two, otherwise one, so a 16-color palette reads one byte per
            // pixel.
            if (paletteLength > 65535U)
            {
                this.m_bData = new uint[this.m_dataSize];
                for (int j = 0; j < this.m_dataSize; j++)
                {
                    this.m_bData[j] = dis.ReadUInt32();
                }
            }
            else if (paletteLength > 255U)
            {
                this.m_bData = new uint[this.m_dataSize];
                for (int l = 0; l < this.m_dataSize; l++)
                {
                    this.m_bData[l] = (uint)dis.ReadInt16();
                }
            }
            else
            {
                this.m_bData = new uint[this.m_dataSize];
                for (int n = 0; n < this.m_dataSize; n++)
                {
                    this.m_bData[n] = dis.ReadByte();
                }
            }
        }
        catch (Exception)
        {
        }
    }
    public bool SetPalette(int palette, int alpha)
    {
        return this.SetPalette(palette);
    }
    /// <summary>
    /// Returns false when that palette is already current; the index is not range-checked until
    /// BuildRle8bFrm uses it.
    /// </summary>
    public bool SetPalette(int palette)
    {
        if (this.m_palCurrent == palette)
            return false;
        this.m_palCurrent = palette;
        return true;
    }
}
