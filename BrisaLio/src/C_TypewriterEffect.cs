using UnityEngine;

/// <summary>
/// Types the dialog text out on the talk label, charsPerSecond characters a second. The text to
/// type is the hidden label's (Z_TalkManager puts each page there and empties the talk label); a
/// new text, or the same text again on an emptied talk label, restarts the typing. FinishType
/// shows the whole text at once, and a text written into the talk label by someone else also ends
/// the typing.
/// </summary>
public class C_TypewriterEffect : MonoBehaviour
{
    public UILabel m_label;             //显示的标签（说话标签）
    public UILabel m_sourcelabel;       //要打出的文字（隐藏标签）
    public int charsPerSecond = 20;
    public bool typing;

    private string full_text = string.Empty;
    private string written_text = string.Empty;
    private int offset;
    private float next_char_time;

    void Awake()
    {
        if (m_label == null)
        {
            m_label = GetComponent<UILabel>();
        }
    }

    void Update()
    {
        if (m_label == null || m_sourcelabel == null)
        {
            return;
        }
        string source = m_sourcelabel.text;
        if (source != full_text || (m_label.text.Length == 0 && written_text.Length > 0))
        {
            full_text = source;
            offset = 0;
            typing = full_text.Length > 0;
            written_text = string.Empty;
            m_label.text = written_text;
            next_char_time = Time.time;
        }
        if (!typing)
        {
            return;
        }
        if (m_label.text != written_text)
        {
            typing = false;
            return;
        }
        float per_char = charsPerSecond > 0 ? 1f / charsPerSecond : 0f;
        while (offset < full_text.Length && next_char_time <= Time.time)
        {
            offset++;
            next_char_time += per_char;
        }
        written_text = full_text.Substring(0, offset);
        m_label.text = written_text;
        if (offset >= full_text.Length)
        {
            typing = false;
        }
    }

    public void FinishType()
    {
        typing = false;
        offset = full_text.Length;
        written_text = full_text;
        if (m_label != null)
        {
            m_label.text = full_text;
        }
    }
}
