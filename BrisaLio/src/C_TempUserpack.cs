/*
 * Shows a user entry from a Friend and routes two actions to caller callbacks, storing the friend
 * in C_FindFriendMonoManager.g_clickfriend before each. show clears m_add and AddFriend sets it,
 * so the add callback fires at most once per show.
 */
using UnityEngine;

using System;


public class C_TempUserpack : MonoBehaviour
{
	public UILabel m_usernamelabel;
	
	public UISprite m_ico;

	public UILabel m_typelabel;

	public Friend m_friend;
	
	private Action m_mousedown;
	private Action m_addfriend;
	public UILabel m_lv;
	public UISprite m_touxiang;
	
	private bool m_add;

	public void show(Friend showfriend,Action mousedown,Action addfriend){
		
		this.m_friend = showfriend;

		this.m_mousedown = mousedown;
		
		this.m_addfriend = addfriend;
		
		// A null friend still stores the callbacks but leaves the labels as they were, and both
		// handlers then do nothing.
		if (this.m_friend != null) {
			
			this.m_add = false;
			
			this.m_usernamelabel.text = this.m_friend.getName ();
			this.m_ico.spriteName = "com_profession_ico_0" + this.m_friend.getProfession();

			this.m_touxiang.spriteName = "icon_0" + this.m_friend.getProfession();
			this.m_lv.text = this.m_friend.getLevel() + "";

			// Only types 0, 1 and 2 set the label; other values keep the previous text.
			if (this.m_friend.getType() == 2){
				
				this.m_typelabel.text = Z_Tools.ui_chars_get("zuduixiangshi");
				
			}else if (this.m_friend.getType() == 1){
				
				this.m_typelabel.text = Z_Tools.ui_chars_get("liaotianxiangshi");
				
			}else if (this.m_friend.getType() == 0){
				
				this.m_typelabel.text = Z_Tools.ui_chars_get("dengjixiangjin");
				
			}
		}
	}

	public void SetBg(int type){
		
	}

	public void AddFriend(){
		
		if (this.m_addfriend != null && this.m_friend != null && !this.m_add) {
			
			this.m_add = true;
			
			C_FindFriendMonoManager.g_clickfriend = this.m_friend;
			
			this.m_addfriend();
		}
	}
	public void OnClick () {
		if (this.m_mousedown != null && this.m_friend != null) {
			
			C_FindFriendMonoManager.g_clickfriend = this.m_friend;
			
			this.m_mousedown();
		}
	}
}
