using UnityEngine;
/// <summary>
/// Stops the drag panel from scrolling when a press turns into a side drag of more than 16 units in
/// one event.
/// </summary>
public class S_RolePackManager : MonoBehaviour
{
    bool isBeginTag = false;
    public UISprite sprite;
    UIAtlas temp;
    bool m_isyidong;
    // Use this for initialization
    void Start()
    {

    }
    bool m_isdown;
    // Update is called once per frame
    void Update()
    {
        // While set, takes the atlas off the sprite each frame; releasing the press sets m_isyidong
        // back to false.
        if (m_isyidong && sprite.atlas != null)
        {
            temp = sprite.atlas;
            sprite.atlas = null;

        }
    }
    void OnClick()
    {
        isBeginTag = true;

    }
    void OnDrag(Vector2 delta)
    {
        // Drags are ignored while C_SoulEaterManager has them disabled.
        if (!C_SoulEaterManager.g_allenable)
        {
            return;
        }
        if (m_isdown)
        {
            // A drag counts only while pressed, and only when the horizontal move in one frame is
            // over 16 units in either direction.
            if (delta.x < -16)
            {
                m_dragpanelcontent.enabled = false;
                m_isyidong = true;
            }
            else if (delta.x > 16)
            {
                m_dragpanelcontent.enabled = false;
                m_isyidong = true;
            }
        }
    }
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            m_isdown = true;
        }
        else
        {
            m_isdown = false;
            if (m_isyidong)
            {
                m_isyidong = false;
                m_dragpanelcontent.enabled = true;
                sprite.atlas = temp;
            }
        }

    }

    public UIDragPanelContents m_dragpanelcontent;
}
