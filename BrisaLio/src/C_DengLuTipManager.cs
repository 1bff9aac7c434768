/*
 * Shows one tip label beside one of three input rows, and hides it only when that same row reports
 * valid input.
 */
using UnityEngine;

public class C_DengLuTipManager : MonoBehaviour
{
    public UILabel m_tiplabel;
    int m_index;
	void Start () 
    {
	}

	void Update ()
    {
	}
    public void show(int index, string showlabel)
    {
        this.m_index = index;
        this.m_tiplabel.text = showlabel;
        this.gameObject.SetActive(true);

        // Index 1 and 2 choose the two upper rows; any other index, such as 3, falls to the lowest
        // row at y 40.
        if (this.m_index == 1)
        {
            this.transform.localPosition = new Vector3(143, 129, this.transform.localPosition.z);
        }
        else if (this.m_index == 2)
        {
            this.transform.localPosition = new Vector3(143, 83, this.transform.localPosition.z);
        }
        else
        {
            this.transform.localPosition = new Vector3(143, 40, this.transform.localPosition.z);
        }
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
        this.m_index = 0;
    }
    /// <summary>
    /// hide resets m_index to 0, so checkhide for row 1, 2 or 3 does nothing until show runs again.
    /// </summary>
    public void checkhide(int index)
    {
        if (this.m_index == index)
        {
            hide();
        }
    }
}
