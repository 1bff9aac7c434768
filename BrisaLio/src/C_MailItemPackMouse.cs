/*
 * Turns press, drag, click and drop messages on a mail item slot into callbacks, with a long-press
 * rule for dragging. A press starts a timer in Update. Once the press has lasted past 0.2 seconds
 * and a rightward drag was seen, the slot publishes itself and its pack data through the static
 * C_SendMailManager.g_clickpack and g_clickdata fields and calls the mouse-down callback. Release
 * turns panel scrolling back on and, if any dragged item is set, hands it to the mouse-up
 * callback. init must run first, because it enables the component and fetches the drag panel.
 */
using UnityEngine;

public class C_MailItemPackMouse : MonoBehaviour
{
	public UIDragPanelContents m_dragpanelcontent = null;
	
	System.Action m_mousedown = null;
	System.Action m_mouseup = null;
	System.Action m_mouseclick = null;
	System.Action m_dropmove = null;
	
	C_PackData m_packdata = null;
	bool m_isenable = false;
	
	// 按下状态, 当用户有超过200毫秒的长按操作时，才执行拖动操作
	bool m_isdown = false;
	bool m_isyidong = false;
	
	float m_processtime = 0.0f;
	
	public void init(C_PackData packdata, System.Action mousedown, System.Action mouseup, System.Action mouseclick, System.Action dropmove)
	{
		m_mousedown = mousedown; 
		m_mouseup = mouseup; 
		m_mouseclick = mouseclick;
		m_dropmove = dropmove;
		
		m_packdata = packdata;
		
		m_isenable = true;
		
		m_dragpanelcontent = gameObject.GetComponent("UIDragPanelContents")as UIDragPanelContents;
	}
	
	void Update()
	{
		// 长按操作
		if(m_isdown && m_packdata != null)
		{
			if(m_processtime > 0.2f)
			{
				// Setting g_clickpack below makes this branch fire only once per drag.
				if(null == C_SendMailManager.g_clickpack && m_isyidong)	// 被拖动的物品不存在时再启动
				{
					if(m_mousedown != null)
					{
						C_SendMailManager.g_clickpack = gameObject;
						C_SendMailManager.g_clickdata = m_packdata;
						m_mousedown();
					}
				}
				
				m_processtime += Time.deltaTime;
			}
			else
			{
				m_processtime += Time.deltaTime;
			}
		}
	}
	
	public void SetEnable(bool enable)
	{
		m_isenable = enable;
	}

	void OnDrag(Vector2 delta)
	{
		if(!m_isenable)
			return;

		if(m_isdown && delta.x > 30.0f)
		{	
			m_dragpanelcontent.enabled = false;
			m_isyidong = true;
		}
	}
	
	void OnPress(bool pressed)
	{
		if(!m_isenable)
			return;

		m_isdown = pressed;
		m_processtime = 0.0f;
		if(pressed)
		{
		}
		else
		{
			// 打开滑动区
			m_isyidong = false;
			m_dragpanelcontent.enabled = true;

			if(null != C_SendMailManager.g_clickpack)
			{
				if(m_mouseup != null)
					m_mouseup();	//让父节点来处理当前鼠标和包裹物品的状况
			}
		}
	}
	
	void OnClick()
	{
		if(m_isenable && m_mouseclick != null)
		{		
			C_SendMailManager.g_clickdata = m_packdata;
			m_mouseclick();
		}
	}
	
	void OnDrop(GameObject drag)
	{
		if(m_dropmove != null && null != C_SendMailManager.g_clickdata && null != C_SendMailManager.g_clickpack)
		{
			m_dropmove();
		}
	}
}
