/*
 * A slot for a C_PackData attachment that supports press-and-drag. Pressing, dragging left by more
 * than 10 units and holding past 0.2 s records this slot and its data in C_SendMailManager's
 * static fields and calls the mouse-down action. Releasing calls the mouse-up action while a pack
 * is held. Dropping onto another slot stores that slot's index in C_SendMailManager.g_index before
 * calling its drop action. Clicks open a tooltip.
 */
using UnityEngine;
using System;

public class C_MailPackDrop : MonoBehaviour {

    C_PackData m_packdata;
    System.Action m_dropother;
    bool m_havedata;
	bool m_isdown;
	bool m_isyidong;
	float m_processtime;
	System.Action m_mousedown;
	System.Action m_mouseup;
    int m_index = -1;
    public void Init(int index,System.Action mousedown, System.Action mouseup, System.Action dropother)
    {
        m_index = index;
        m_mousedown = mousedown;
        m_mouseup = mouseup;
        m_dropother = dropother;
        // Slots start empty; every input handler except OnDrop does nothing until setpackdata
        // supplies data.
        m_packdata = null;
        m_havedata = false;
    }

	void Update(){
		if (m_isdown && m_packdata != null) {
			// Time accumulates only while pressed. The grab fires once, because g_clickpack is no
			// longer null afterwards.
			if(m_processtime > 0.2){
				if(null == C_SendMailManager.g_clickpack && m_isyidong && m_mousedown != null){
					C_SendMailManager.g_clickpack = gameObject;
					C_SendMailManager.g_clickdata = m_packdata;
					m_mousedown();
				}
				m_processtime+=Time.deltaTime;
			}else{
				m_processtime+=Time.deltaTime;
			}
		}
	}

	void OnDrag(Vector2 delta){
		if (m_packdata == null) {
			return;
		}
		// Only a single drag event moving more than 10 units left counts; rightward moves never
		// set the flag.
		if(m_isdown && delta.x < -10){
			m_isyidong = true;
		}
	}

	void OnPress(bool pressed){
		if (m_packdata == null) {
			return;
		}
		m_isdown = pressed;
		m_processtime = 0;
		if (!pressed) {
			m_isyidong = false;
			if(null != C_SendMailManager.g_clickpack && m_mouseup != null){
				m_mouseup();
			}
		}
	}

	public void setpackdata(C_PackData showdata){
		m_packdata = showdata;
		m_havedata = true;
	}

	void OnClick(){
		if (m_packdata == null) {
			return;
		}
		// Type 1 opens equipment info by m_PID, type 3 opens item info with its item object, and
		// any other type opens item info from basicID alone.
		if (m_packdata.m_Type == 1)
		{//装备
			Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, m_packdata.m_PID, null, false, true);
		}
		else if(m_packdata.m_Type == 3){
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_packdata.m_itemobj.basicID.ToString(), m_packdata.m_itemobj, null);
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_packdata.m_itemobj.basicID.ToString(), (itemObject)null, null);
		}
	}
	void OnDrop(GameObject drag){
		// Checked on the target slot, which need not hold data itself.
		if(m_dropother != null && C_SendMailManager.g_clickdata != null && null != C_SendMailManager.g_clickpack)
		{
            C_SendMailManager.g_index = m_index;
			m_dropother();
		}
	}
}
