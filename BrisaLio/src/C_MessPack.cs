/*
 * Fills one message entry from a FriendApplyMessage and forwards its two button presses to
 * callbacks supplied by the caller. show must run first, because it stores the message and both
 * callbacks, sets the name and picks the text key by isHandle. agree and disagree put the stored
 * message in C_MessageListManager.g_clickmessage before invoking their callback, so the
 * argument-less callback can read which entry was pressed.
 */
using UnityEngine;
using System;

public class C_MessPack : MonoBehaviour
{
	public UILabel m_name;
	public UILabel m_text;
	public GameObject m_agree;
	public GameObject m_disagree;
	
	private FriendApplyMessage m_apllaymessage;
	Action m_agreeclic; 
	Action m_disagreeclic;
	public void show(FriendApplyMessage apllaymessage,Action agreeclic,Action disagreeclic){
		
		this.m_apllaymessage = apllaymessage;
		this.m_agreeclic = agreeclic;
		this.m_disagreeclic = disagreeclic;
		
		this.m_name.text = this.m_apllaymessage.getName ();
		
		// Only isHandle 0, 3 and 4 set the text. State 0 does not reactivate buttons hidden by an
		// earlier call, and any other value leaves the text and buttons untouched.
		if (this.m_apllaymessage.isHandle == 0){
			
			string ret = Z_Tools.ui_chars_get("xiangyaozengjianiweitadehaoyoushifoutongyi");
			
			this.m_text.text = ret;
			
		}else if (this.m_apllaymessage.isHandle == 3){
			
			string ret = Z_Tools.ui_chars_get("tongguolenidehaoyouqingqiugongxiniyutachengweilehaoyou");
			
			this.m_text.text = ret;
			
			this.m_agree.SetActive(false);
			this.m_disagree.SetActive(false);
			
		}else if (this.m_apllaymessage.isHandle == 4){
			
			string ret = Z_Tools.ui_chars_get("jujuelenidehaoyouqingqiu");
			
			this.m_text.text = ret;
	
			this.m_agree.SetActive(false);
			this.m_disagree.SetActive(false);
		}
	}
	
	public void agree(){
		
		// A null callback makes the press do nothing, not even the static assignment.
		if (this.m_agreeclic != null) {
			
			C_MessageListManager.g_clickmessage = this.m_apllaymessage;
			
			this.m_agreeclic();
		}
	}
	
	public void disagree(){
		
		if (this.m_disagreeclic != null) {
			
			C_MessageListManager.g_clickmessage = this.m_apllaymessage;
			
			this.m_disagreeclic();
		}
	}
}
