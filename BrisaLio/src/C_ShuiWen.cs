/*
 * Raises and lowers a water level by clipping a UIPanel to a fraction of its original height while
 * scrolling ripple objects.
 */
using UnityEngine;

/// <summary>
/// 水纹变换
/// </summary>
public class C_ShuiWen : MonoBehaviour
{

    //进度条所处的百分比
    public float l;
    public int moveSpeed02;
    public float l_Speed;
    public GameObject[] SliderGoList;
    public Vector3 AniStartPos;
    public Vector3 AniEndPos;

    private UIPanel panel;
    private Vector4 panel_clip;
    /// <summary>
    /// Target fraction set by SetLength; Update moves l toward it at l_Speed per second.
    /// </summary>
    private float end_l;
    void Start()
    {
        if (panel == null)
        {
            panel = GetComponent<UIPanel>();
            // The original clip is kept so every later height is a fraction of the full panel.
            panel_clip = panel.clipRange;
        }
    }

    /// <summary>
    /// 设定水波纹当前的高度
    /// </summary>
    /// <param name="length">高度百分比0-1</param>
    public void InitLength(float length)
    {
        // Sets the level at once but not end_l, so Update then eases back toward the last
        // SetLength target.
        l = length;
        if (panel == null)
        {
            panel = GetComponent<UIPanel>();
            panel_clip = panel.clipRange;
        }
        // Keeps the bottom edge fixed: w 200 and l 0.25 give height 50 and centre -75, so the
        // bottom stays at -100; the height never drops below 1.
        float cy = panel_clip.w * l;
        if (cy < 1)
        {
            cy = 1;
        }
        float y = -(panel_clip.w - cy) / 2;
        panel.clipRange = new Vector4(panel_clip.x, y, panel_clip.z, cy);
    }

    public void SetLength(float current_length)
    {
        end_l = current_length;
    }

    void Update()
    {
        //由y = x直线公式进行推出水位的渐变
        l = Mathf.MoveTowards(l, end_l, l_Speed * Time.deltaTime);
        UpdateAni();
        UpdatePos();
    }

    void UpdatePos()
    {
        if (l >= 1)
        {
            l = 1;
        }
        if (l <= 0)
        {
            l = 0;
        }
        float cy = panel_clip.w * l;
        if (cy < 1)
        {
            cy = 1;
        }
        float y = -(panel_clip.w - cy) / 2;
        panel.clipRange = new Vector4(panel_clip.x, y, panel_clip.z, cy);
    }

    void UpdateAni()
    {
        for (int i = 0; i < SliderGoList.Length; i++)
        {
            GameObject sliderGo = SliderGoList[i];
            sliderGo.transform.localPosition = Vector3.MoveTowards(sliderGo.transform.localPosition, AniEndPos, moveSpeed02 * Time.deltaTime);
            if (sliderGo.transform.localPosition.Equals(AniEndPos))
            {
                // Each object that reaches AniEndPos restarts at x 0 and AniStartPos.y, keeping
                // its z.
                sliderGo.transform.localPosition = new Vector3(0f, AniStartPos.y, sliderGo.transform.localPosition.z);
            }
        }
    }
}
