using UnityEngine;

/// <summary>
/// Types a trailer line out on this object's label, charsPerSecond characters a second. Disabling
/// the component stops the typing where it is.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class Trailer_TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;

    private UILabel label;
    private string full_text = string.Empty;
    private int offset;
    private float next_char_time;

    public void Play(string info)
    {
        if (label == null)
        {
            label = GetComponent<UILabel>();
        }
        full_text = info ?? string.Empty;
        offset = 0;
        next_char_time = Time.time;
        label.text = string.Empty;
    }

    void Update()
    {
        if (label == null || offset >= full_text.Length)
        {
            return;
        }
        float per_char = charsPerSecond > 0 ? 1f / charsPerSecond : 0f;
        while (offset < full_text.Length && next_char_time <= Time.time)
        {
            offset++;
            next_char_time += per_char;
        }
        label.text = full_text.Substring(0, offset);
    }
}
