/*
 * Draws one friend entry from a Friend: name, sex and profession sprites, level, and either an
 * online state or a grayed look with time since going offline. show stores the friend and a click
 * callback. OnClick publishes this GameObject and friend through C_FriendMonoManager statics
 * before calling back. shownull clears text and drops the friend. piliang shows the selection box,
 * ticked when the friend's U_id is in the given list.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class C_SimpFriend : MonoBehaviour
{
	public UISprite[] m_bg;
	
	public UISprite m_sex;
	public UISprite m_ico;
	public UILabel m_usernamelabel;
	
	public UILabel m_serverlabel;

	public UILabel m_statuslabel;

	public UISprite m_select;
	
	public UISprite m_select_bg;
	public UISprite m_select_duihao;
	
	public UILabel m_lv;
	public UISprite m_touxiang;
	public UISprite m_touxiangbg;
	
	public Friend m_friend;
	
	Action m_clickaction;
	
	public void show(Friend showfriend,Action clickaction){
		
		this.m_friend = showfriend;
		this.m_clickaction = clickaction;
		
		this.m_usernamelabel.text = this.m_friend.getName ();
		// Sprite names append the value to a fixed prefix, e.g. sex 1 gives "sex_01".
		this.m_sex.spriteName = "sex_0" + this.m_friend.getSex();
		this.m_serverlabel.enabled = false;

		m_touxiang.spriteName = "icon_0" + this.m_friend.getProfession();

		m_lv.text = this.m_friend.getLevel() + "";
		
		// Only status 1 counts as online; every other value takes the gray branch.
		if (this.m_friend.getStatus() == 1) {
			this.m_usernamelabel.color= UnityEngine.Color.white;
			
			this.m_statuslabel.text = Z_Tools.ui_chars_get("zaixian");
			this.m_statuslabel.color = UnityEngine.Color.green;


			foreach (UISprite item in this.m_bg) {
				item.color = UnityEngine.Color.white;
			}

			m_touxiang.color =UnityEngine.Color.white;
			m_lv.color = UnityEngine.Color.white;
			m_touxiangbg.color = UnityEngine.Color.white;
			m_ico.color = UnityEngine.Color.white;
		}else{
			this.m_usernamelabel.color = UnityEngine.Color.gray;

			// Elapsed offline time is the zone clock's current time minus the converted offline
			// timestamp, and the TimeSpan goes to Z_Tools.getPassTime for the label.
			DateTime starttime = Z_Tools.GetTime(this.m_friend.getOffLineTime());
			DateTime endtime = TimeManager.mainZoneInstance.getDataTime(); 
			
			TimeSpan tspan = endtime - starttime;
			
			this.m_statuslabel.text = Z_Tools.getPassTime(tspan);
			this.m_statuslabel.color = UnityEngine.Color.gray;

			foreach (UISprite item in this.m_bg) {
				item.color = UnityEngine.Color.gray;
			}

			m_touxiang.color =UnityEngine.Color.gray;
			m_lv.color = UnityEngine.Color.gray;
			m_touxiangbg.color = UnityEngine.Color.gray;
			m_ico.color = UnityEngine.Color.gray;
		}

		this.m_ico.spriteName = "com_profession_ico_0" + this.m_friend.getProfession();
		this.m_ico.gameObject.SetActive (true);
	}
	
	public void shownull(){
		
		this.m_friend = null;
		this.m_ico.gameObject.SetActive (false);
		
		this.m_usernamelabel.text = string.Empty;
		this.m_serverlabel.text = string.Empty;
		this.m_statuslabel.text = string.Empty;
		
	}
	
	/// <summary>
	/// Type 1 shows the selection sprite and any other value hides it. The background and check
	/// mark are always hidden here.
	/// </summary>
	public void SetBg(int type){
		this.m_select_bg.enabled = false;
		this.m_select_duihao.enabled = false;
		if (type == 1) {
			this.m_select.enabled = true;
		}else{
			this.m_select.enabled = false;
		}
	}
	
	void OnClick () {
		if (this.m_clickaction != null) {
			
			C_FriendMonoManager.g_clickobj = this.gameObject;
			C_FriendMonoManager.g_clickfriend = this.m_friend;
			
			this.m_clickaction();
		}
	}

	/// <summary>
	/// Requires a non-null m_friend, so this must follow show, not shownull. The loop stops at the
	/// first U_id match; an empty list leaves the box unticked.
	/// </summary>
	public void piliang (List <Friend> selectfriedns){
		bool isn = false;
		for (int i = 0; i < selectfriedns.Count; i++) {
			if (selectfriedns[i].getU_id().Equals(this.m_friend.getU_id())){
				isn = true;
				break;
			}
		}
		m_select.enabled = true;
		m_select_bg.enabled = true;
		if (isn) {
			m_select_duihao.enabled = true;
		} else {
			m_select_duihao.enabled = false;
		}
	}
	public void sethide(List <Friend> selectfriedns){
	}
}
