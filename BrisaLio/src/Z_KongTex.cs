/*
 * Covers the screen with a generated tinted texture. hide drops that texture and destroys the
 * object.
 */
using UnityEngine;

public class Z_KongTex : MonoBehaviour {

    public UITexture tex;

    void Start()
    {
	
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void showTex(int w, int h)
    {
        this.gameObject.SetActive(true);

        tex.transform.localScale = new Vector3(2400, 2400, 1);

        // The clip size passed is one and a half times w and h, using integer halves. Example: w
        // 100 gives 150, and w 101 gives 151.
        createTex.createTexture2D(2400, 2400, w + (w / 2), h + (h / 2),
            new Color(0f, 0f, 0f, 0.6f));
        tex.mainTexture = createTex.clipTexture;

    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        createTex.clipTexture = null;
        Resources.UnloadUnusedAssets();
        Destroy(this.gameObject);

    }

}
