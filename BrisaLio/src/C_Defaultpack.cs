/*
 * One preset-phrase row with a label for selecting and an input for editing. show sets both texts
 * and returns to select mode; SelectMess copies the label into
 * C_DefaultMessageManager.g_selectmess and runs the callback. SetCanInput switches between the
 * modes, adding a localized hint to the input text on entry and stripping it on exit, then copying
 * the result to the label.
 */
using System;
using UnityEngine;

public class C_Defaultpack : MonoBehaviour {
	
	public GameObject m_select;
	public GameObject m_input;
	public UILabel m_selectlabel;
	public UIInput m_inputlabel;
	
	private System.Action m_selectaction;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	public void show(string showlabel,System.Action selectaction)
	{
		m_selectlabel.text = showlabel;
		m_inputlabel.text = showlabel;
		m_selectaction = selectaction;
		m_select.SetActive(true);
		m_input.SetActive(false);
	}
	
	public void SelectMess()
	{
		// With no callback the shared g_selectmess is left unchanged.
		if(m_selectaction != null)
		{
			C_DefaultMessageManager.g_selectmess = m_selectlabel.text;
			m_selectaction();
		}
	}
	
	public void SetCanInput(bool iskaiqi)
	{
        if (iskaiqi)
        {
            string string_1 = Z_Tools.ui_chars_get("dianjicichujinxingshezhi");
            m_inputlabel.text += string_1;
            
            m_select.SetActive(false);
            m_input.SetActive(true);
        }
        else
        {
            string string_1 = Z_Tools.ui_chars_get("dianjicichujinxingshezhi");
            
            // Replace removes every occurrence of the hint, including any the user typed.
            string string_2 = m_inputlabel.text.Replace(string_1, string.Empty);
            m_selectlabel.text = string_2;
            m_inputlabel.text = m_selectlabel.text;
            
            m_select.SetActive(true);
            m_input.SetActive(false);
        }
	}
}
