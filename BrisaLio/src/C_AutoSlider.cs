/*
 * Keeps a slider and scroll bar in step: each frame the slider copies the scroll value, and slider
 * changes write back, except while the bar size is 1.
 */
using UnityEngine;

public class C_AutoSlider : MonoBehaviour
{

    public UIScrollBar m_scrollbar;
    public UISlider m_slider;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (m_scrollbar.barSize != 1 && m_slider.sliderValue != m_scrollbar.scrollValue)
        {
            m_slider.sliderValue = m_scrollbar.scrollValue;
        }

    }

    public void OnSliderChange()
    {
        if (m_scrollbar.barSize == 1)
            return;
        m_scrollbar.scrollValue = m_slider.sliderValue;
    }
}
