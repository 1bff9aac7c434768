/*
 * Scene-wide access point for a trailer overlay: the last Trailer_UI to wake becomes Instance.
 * ShowBlack and RemoveBlack fade a black sprite's alpha from its current colour to 1 or 0 over
 * blackChangeTime seconds.
 */
using UnityEngine;
/// <summary>
/// 视频效果
/// </summary>
public class Trailer_UI : MonoBehaviour
{

    [SerializeField]
    private UISprite sprite_black;
    [SerializeField]
    private UILabel label;

    /// <summary>
    /// 单例对象，没有挂载任何预制体时候不存在
    /// </summary>
    private static Trailer_UI instance;

    [SerializeField]
    private float blackChangeTime = 0.8f;

    public static Trailer_UI Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        // Clears Instance only if it is still this copy, so destroying an older copy keeps a newer
        // instance registered.
        if (instance == this)
        {
            instance = null;
        }

    }

    public UILabel GetLabel()
    {
        return label;
    }


    public void RemoveBlack()
    {
        // The sprite stays active after fading out; only its alpha reaches 0.
        NGUITools.SetActive(sprite_black.gameObject, true);
        Color c = sprite_black.color;
        c.a = 0f;

        TweenColor tw = TweenColor.Begin(sprite_black.gameObject, blackChangeTime, c);
    }

    public void ShowBlack()
    {
        NGUITools.SetActive(sprite_black.gameObject, true);
        Color c = sprite_black.color;
        c.a = 1f;

        TweenColor.Begin(sprite_black.gameObject, blackChangeTime, c);
    }
}
