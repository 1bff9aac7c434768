/*
 * Builds Alpha8 textures that are opaque except for transparent rectangular holes. Both public
 * overloads fill a Color32 buffer row by row and pass it to the private createTexture2D. That
 * method copies the buffer into a new mipmapped texture, applies it, and also stores it in the
 * static clipTexture.
 */
using UnityEngine;
using System.Collections.Generic;

public class createTex
{

    public createTex() : base()
    {
    }
    /// <summary>
    /// Replaced by each texture built here, so it holds only the latest one.
    /// </summary>
    public static Texture2D clipTexture = null;
    /// <summary>
    /// 创建带镂空的2D纹理文件
    /// </summary>
    public static Texture2D createTexture2D(int w, int h, int cw, int ch, Color c)
    {
        // The hole is rescaled into a 100x100 grid and centred. For example, w=200, h=400, cw=50,
        // ch=100 gives fw=fh=25 and a rectangle from 37.5 to 62.5, which admits integer pixels 38
        // through 62, 25 per side.
        float fw = (float)(100 * cw) / (float)w;
        float fh = (float)(100 * ch) / (float)h;


        w = 100;
        h = 100;
        Vector4 cliprect = new Vector4((w - fw) / 2.0f, (h - fh) / 2.0f, (w + fw) / 2.0f, (h + fh) / 2.0f);

        Color32[] buf = new Color32[w * h];
        for (int posy = 0; posy < h; ++posy)
        {
            for (int posx = 0; posx < w; ++posx)
            {
                bool bclip = false;
                // 区域内的点透明
                if (cliprect.x <= posx && cliprect.z >= posx && cliprect.y <= posy && posy <= cliprect.w)
                {
                    bclip = true;
                }


                if (bclip)
                {
                    buf[posy * w + posx] = Color.white;
                    buf[posy * w + posx].a = 0;
                }
                // 不在区域内的显示颜色参数color  
                else
                {
                    buf[posy * w + posx] = c;
                }
            }
        }

        if (buf.Length > 0)
        {
            return createTexture2D(buf, w, h);
        }
        return null;
    }

    /// <summary>  
    /// 创建带镂空的2D纹理文件
    /// </summary>  
    /// <param name="cliprect">镂空的矩形数组</param>  
    public static Texture2D createTexture2D(int w, int h, List<Vector4> cliprect, Color c)
    {
        // Rectangles are (minX, minY, maxX, maxY) in pixels, inclusive at both ends. A pixel
        // inside any one of them becomes transparent, and a zero w or h returns null.
        Color32[] buf = new Color32[w * h];
        for (int posy = 0; posy < h; ++posy)
        {
            for (int posx = 0; posx < w; ++posx)
            {
                bool bclip = false;
                foreach (var rect in cliprect)
                {
                    // 区域内的点透明
                    if (rect.x <= posx && rect.z >= posx && rect.y <= posy && posy <= rect.w)
                    {
                        bclip = true;
                        break;
                    }
                }

                if (bclip)
                {
                    buf[posy * w + posx] = Color.white;
                    buf[posy * w + posx].a = 0;
                }
                // 不在区域内的显示颜色参数color  
                else
                {
                    buf[posy * w + posx] = c;
                }
            }
        }

        if (buf.Length > 0)
        {
            return createTexture2D(buf, w, h);
        }
        return null;
    }

    /// <summary>  
    /// 创建一个2D纹理并应用它  
    /// </summary>  
    private static Texture2D createTexture2D(Color32[] buf, int w, int h)
    {
        // Alpha8 stores only alpha, so holes end at 0 and all other pixels at c's alpha; the
        // colour channels of c are not kept.
        var texture = new Texture2D(w, h, TextureFormat.Alpha8, true);
        int bufTexCount = 0;
        try
        {
            for (int posy = 0; posy < h; ++posy)
            {
                for (int posx = 0; posx < w; ++posx)
                {
                    // Buffer row posy maps to texture row posy, and SetPixel's row 0 is the bottom
                    // row, so the buffer fills the texture from the bottom up.
                    Color pixelColor = buf[posy * w + posx];
                    texture.SetPixel(posx, posy, pixelColor);
                    ++bufTexCount;
                }
            }
        }
        catch (System.Exception ex)
        {
            // A failed pixel write is only logged; the texture is still applied, stored and
            // returned.
            UnityEngine.Debug.LogError(string.Empty + ex.Message + ">>>" + ex.StackTrace);
        }
        texture.Apply();
        clipTexture = texture;
        return texture;
    }
}
