/*
 * Quantity picker bounded to 1..max. show starts at the maximum, and the buttons step by one
 * within that range. OKBtn validates the typed text, writes the result to
 * C_SendMailManager.g_selectnumber and runs the confirm action.
 */
using UnityEngine;
using System;

public class C_SelectNumberManager : MonoBehaviour {

    int m_maxnumber;
    int m_selectnumber;
	Action m_okaction;
	Action m_cancelaction;

	public UIInput m_numberinput;

	public void show(int maxnumber,Action okaction,Action cancelaction){
		gameObject.SetActive (true);
		m_maxnumber = maxnumber;
        m_selectnumber = maxnumber;
		m_okaction = okaction;
		m_cancelaction = cancelaction;
		m_numberinput.text = m_selectnumber.ToString ();
	}

	/// <summary>
	/// Closing here runs the cancel action; OKBtn deactivates the panel directly and so skips it.
	/// </summary>
	public void hide(){
		if (m_cancelaction != null) {
			m_cancelaction();
		}
		gameObject.SetActive (false);
	}

    public void AddBtn()
    {
        if (m_selectnumber < m_maxnumber)
        {
            m_selectnumber = m_selectnumber +1;
        }
        m_numberinput.text = m_selectnumber.ToString();
    }

    public void SubBtn()
    {
        if (m_selectnumber > 1)
        {
            m_selectnumber = m_selectnumber - 1;
        }
        m_numberinput.text = m_selectnumber.ToString();
    }

    public void OnSubmit(string inputtext)
    {
        // Input that cannot be parsed turns into 0; values below 1 are reset to
        // max.
        m_selectnumber = 0;
        // The parameter is not read; the input field is parsed instead. With max 5, "9" gives 5,
        // "3" stays 3, and "0" or "abc" gives 5.
        int.TryParse(m_numberinput.text, out m_selectnumber);
        if (m_selectnumber > m_maxnumber)
        {
            m_selectnumber = m_maxnumber;
        }
        else if (m_selectnumber < 1)
        {
            m_selectnumber = m_maxnumber;
        }
        m_numberinput.text = m_selectnumber.ToString();
    }

    public void OKBtn()
    {
        OnSubmit(m_numberinput.text);
        // With no confirm action the value is not stored and the panel stays open.
        if (m_okaction != null)
        {
			C_SendMailManager.g_selectnumber = m_selectnumber;
            m_okaction();
            gameObject.SetActive(false);
        }
    }
}
