/*
 * Drives the equipment enhancement view. showitem fills the slots for one item or clears them. It
 * compares the material count from GetCailiaoNum with the bag to enable or grey the enhance
 * button, and can auto-fill a zhufujuan and a xingyunfu item from the bag. qianghua sends the
 * enhance request with the chosen ids, where 0 means none. FinishStreagth applies the new level,
 * posts messages and starts C_Strengthing and C_StrengthResult; three seconds later showresult and
 * then resulthide refresh the view for the same item. m_EnhancedLevel, the two auto flags and
 * m_isset are shared across these steps.
 */
using UnityEngine;
using System;

public class C_StrengthenManager : MonoBehaviour
{
	public C_ItemIco[] m_zhuangbei = null;
	public C_ItemIco m_qianghuashi = null;
	public C_ItemIco m_zhufujuan = null;
	public C_ItemIco m_xingyunfu = null;
	public GameObject m_zhuangbeibtn = null;
	public C_StrengthEquips m_equips = null;
	public GameObject m_zhufujuan_btn = null;
	public GameObject m_xingyunfu_btn = null;
	public UILabel m_qianghuashi_num = null;
	public UILabel m_qianghuashi_name = null;
	public UISprite m_qianghua_hong = null;
	public UILabel m_zhufu_name = null;
	public UILabel m_xinyun_name = null;
	public C_StrengthInfo m_strengthinfo = null;
	public UICheckbox m_zhufu_checkbox = null;
	public UICheckbox m_xingyun_checkbox = null;
	public C_xingyunpanel m_zhufupanel = null;
	public C_xingyunpanel m_xingyunpanel = null;
	public C_Strengthing m_streagthing = null;
	public C_StrengthResult m_result = null;
	public UILabel m_zhufu_biaoqian = null;
	public UILabel m_zhufu_jiasan_biaoqian = null;
	public UISprite m_qianghua_bg = null;
	public UISprite m_qianghua_label = null;
	/// <summary>
	/// Item currently in the slots; null means nothing is selected, and several handlers return
	/// early on null.
	/// </summary>
	private itemObject m_equipitem = null;
	/// <summary>
	/// These ids are sent with the enhance request; 0 means no item chosen.
	/// </summary>
	private int m_qianghuashi_id = 0;
	private int m_zhufujuan_id = 0;
	private int m_xingyunfu_id = 0;
	/// <summary>
	/// Set by selectitme when the bag holds at least the required material count; qianghua refuses
	/// to proceed while false.
	/// </summary>
	private bool m_canqianghua = false;
	/// <summary>
	/// The auto flags mirror the checkboxes and survive between items, so the next selectitme fills
	/// the slots from the bag again.
	/// </summary>
	private bool m_isauto_zhufujuan = false;
	private bool m_isauto_xingyunjuan = false;
	/// <summary>
	/// Copy of the item's current level; the next attempt targets m_EnhancedLevel + 1.
	/// </summary>
	private int m_EnhancedLevel = 0;
	/// <summary>
	/// True only between a checkbox toggle and the following auto call, so "not found" tips appear
	/// for user toggles and not for automatic refreshes.
	/// </summary>
	private bool m_isset = false;
	
	// Use this for initialization
	void Start ()
	{
		
	}

	public void show(itemObject equipitem)
	{
		gameObject.SetActive(true);
		// Blocks actor control while the view is open; the panel's hide turns it back on.
		Const.setGameActorControl (false);
		showitem (equipitem);

		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "strength");
	}

	public void showitem(itemObject equipitem)
	{
		m_equipitem = equipitem;
		if (m_equipitem == null) 
		{
			selectnull();
		}
		else
		{
			selectitme();
		}
	}

	/// <summary>
	/// Resets every slot to empty with setitem(-1), greys the enhance button and turns both auto
	/// options off, so a later selectitme starts without consumables.
	/// </summary>
	public void selectnull()
	{
		for(int a=0;a<m_zhuangbei.Length;a++)
		{
			m_zhuangbei[a].setitem(-1);
		}
		
		m_zhuangbei[0].gameObject.SetActive (false);
		m_zhuangbeibtn.SetActive (true);
		
		m_qianghuashi.setitem (-1);
		m_qianghuashi.SetClickAction (null);
		m_qianghuashi_num.text = string.Empty;
		m_qianghuashi_name.text = string.Empty;
		m_qianghua_hong.enabled = false;
		m_qianghuashi.m_item_state.color = Color.white;
		
		m_zhufujuan_btn.SetActive (true);
		m_zhufujuan.gameObject.SetActive(false);
		m_zhufu_biaoqian.enabled = false;
		m_zhufu_biaoqian.color = Color.red;
		m_zhufu_jiasan_biaoqian.enabled = true;
		m_strengthinfo.shownull ();
		
		m_xingyunfu_btn.SetActive (true);
		m_xingyunfu.gameObject.SetActive (false);
		
		m_canqianghua = false;
		
		// Swapping 1 for 3 in the sprite name picks the greyed variant, and selectitme swaps back
		// when material is sufficient; every '1' in the name is replaced.
		m_qianghua_bg.spriteName = m_qianghua_bg.spriteName.Replace("1","3");
		m_qianghua_label.color = Color.gray;
		
		m_zhufu_checkbox.isChecked = false;
		m_isauto_zhufujuan = false;
		m_xingyun_checkbox.isChecked = false;
		m_isauto_xingyunjuan = false;
	}

	/// <summary>
	/// Shows the info tip for the material id, which selectitme also takes from getStep.
	/// </summary>
	public void qianghuashiclick()
	{
		Z_Equip_data Eequip_data = m_equipitem.Data as Z_Equip_data;
		int ID = Eequip_data.getStep ();
		Z_Tip_Manager.getInstants ().StartTipPopItemInfo (0,ID.ToString(),(itemObject)null,null);
	}

	/// <summary>
	/// Needs m_equipitem set. Fills the slots, checks the level cap, prices the material and then
	/// applies the auto choices again, which read the m_EnhancedLevel stored here.
	/// </summary>
	public void selectitme()
	{
		m_zhuangbei[0].gameObject.SetActive (true);
		for(int a=0;a<m_zhuangbei.Length;a++)
		{
			m_zhuangbei[a].setitem(m_equipitem.basicID);
		}
		
		m_zhuangbeibtn.SetActive (false);
		
		Z_Equip equip = m_equipitem.Item as Z_Equip;
		Z_Equip_data Eequip_data = m_equipitem.Data as Z_Equip_data;

		m_EnhancedLevel = equip.EnhancedLevel;
		// Level 15 and above cannot go further, so the tip is shown and the view falls back to
		// empty.
		if( equip.EnhancedLevel > 14)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaizhuangbeiyizhidingji"),0,false);
			showitem(null);
			return;
		}

		// Below level 4 the zhufujuan option is forced off.
		if( equip.EnhancedLevel < 4)
		{
			m_zhufu_checkbox.isChecked = false;
			m_isauto_zhufujuan = false;
		}
			
		if(equip.EnhancedLevel < 4)
		{
			m_zhufu_biaoqian.enabled = false;
			m_zhufu_jiasan_biaoqian.enabled = true;
		}
		else
		{
			m_zhufu_biaoqian.enabled = true;
			m_zhufu_jiasan_biaoqian.enabled = false;
		}

		int quaianghuashi_id = Eequip_data.getStep();
		m_qianghuashi.setitem (quaianghuashi_id);
		m_qianghuashi.SetClickAction (qianghuashiclick);

		int num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(quaianghuashi_id,Z_Player_Manager.getInstants());
		int xuyaonum = GetCailiaoNum (Eequip_data,equip.EnhancedLevel);

		m_qianghuashi_id = quaianghuashi_id;
		// Example: needing 3 with 2 in the bag marks the count red and greys the button; needing 3
		// with 3 enables it.
		if(xuyaonum > num)
		{
			m_canqianghua = false;
			m_qianghuashi_num.text = "[ff0000]X" + xuyaonum;
			m_qianghuashi_name.text = "[ff0000]"+Z_Tools.GetGoodsNameByID(m_qianghuashi_id,false);
			m_qianghua_hong.enabled = true;
			m_qianghuashi.m_item_state.color = Color.black;
			m_qianghua_bg.spriteName = m_qianghua_bg.spriteName.Replace("1","3");
			m_qianghua_label.color = Color.gray;
		}
		else
		{
			m_canqianghua = true;
			m_qianghuashi_num.text = "[00ff00]X" + xuyaonum;
			m_qianghuashi_name.text = Z_Tools.GetGoodsNameByID(m_qianghuashi_id,true);
			m_qianghua_hong.enabled = false;
			m_qianghuashi.m_item_state.color = Color.white;
			m_qianghua_bg.spriteName = m_qianghua_bg.spriteName.Replace("3","1");
			m_qianghua_label.color = Color.white;
		}

		m_strengthinfo.show(m_equipitem);
		// Clears any earlier xingyunfu bonus before autoxingyunfu may set a new one.
		m_strengthinfo.SetXingYun (0);


		m_zhufujuan.SetClickAction (zhufujuanclick);
		m_xingyunfu.SetClickAction (xingyunfuclick);

		// Must run after m_EnhancedLevel is updated, because both read it to decide what
		// qualifies.
		autozhufujuan ();
		autoxingyunfu ();
	}

	public void hide()
	{
		gameObject.SetActive(false);
	}

	public void zhuangbeibtn()
	{
		m_equips.show ();
	}

	/// <summary>
	/// Always clears the chosen id first. If auto is still on after the level check,
	/// selectzhufujuan searches the bag; otherwise the empty button is shown.
	/// </summary>
	public void autozhufujuan()
	{
		m_zhufujuan_id = 0;

		// Target levels 1 to 3 (current level 0 to 2) accept no zhufujuan, so auto is switched
		// off.
		if (m_EnhancedLevel + 1 < 4) 
		{
			m_isauto_zhufujuan = false;
		}

		if (m_isauto_zhufujuan) 
		{
			selectzhufujuan();
		}
		else 
		{
			m_zhufujuan_btn.SetActive (true);
			m_zhufujuan.gameObject.SetActive (false);
			m_zhufu_biaoqian.color = Color.red;
		}
		// Clearing m_isset here means only the call right after a toggle can show the "not found"
		// tip.
		m_isset = false;
	}

	/// <summary>
	/// With auto on, this takes the first of five consecutive ids from
	/// Const.Strength_Xingyun_statrid that the bag holds, with no level check. If none is held,
	/// auto is turned off, and a tip is shown only after a user toggle. m_strengthinfo receives the
	/// id on every path, 0 when none.
	/// </summary>
	public void autoxingyunfu()
	{
		m_xingyunfu_id = 0;
		if(m_isauto_xingyunjuan)
		{
			int itemid = 0;
			for( int i = 0; i < 5; i++ )
			{
				int tempid = Const.Strength_Xingyun_statrid+i;
				int count =Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum( tempid, Z_Player_Manager.getInstants() ); 
				if( count > 0 )
				{
					itemid = tempid;
					break;
				}
			}
			if( itemid != 0 )
			{
				m_xingyunfu_id = itemid;
				m_xingyunfu_btn.SetActive (false);
				m_xingyunfu.gameObject.SetActive (true);
				m_xingyunfu.setitem(itemid);
				m_xinyun_name.text = Z_Tools.GetGoodsNameByID(itemid,true);
				m_strengthinfo.SetXingYun (m_xingyunfu_id);
			}
			else
			{
				m_strengthinfo.SetXingYun (m_xingyunfu_id);
				m_xingyunfu_btn.SetActive (true);
				m_xingyunfu.gameObject.SetActive (false);
				m_xingyun_checkbox.isChecked = false;
				m_isauto_xingyunjuan = false;

				if( m_isset )
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("beibaomeiyouxingyunfu"),0,false);
			}
		}
		else
		{
			m_strengthinfo.SetXingYun (m_xingyunfu_id);
			m_xingyunfu_btn.SetActive (true);
			m_xingyunfu.gameObject.SetActive (false);
		}

		m_isset = false;
	}

	/// <summary>
	/// Opens the selection panel for the next level; levels below 3 only get a tip.
	/// </summary>
	public void zhufujuanbtn()
	{
		if(m_equipitem == null)
			return;

		if (m_EnhancedLevel < 3)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jiayidaojiasanweianquanqianghuashibaibudiaoji"),0,false);
			return;
		}

		m_zhufupanel.setzhufu(m_EnhancedLevel + 1);
		m_zhufupanel.show (zhubtnselect,true);
	}

	/// <summary>
	/// Callback from m_zhufupanel. A -1 from getselectbasid means nothing was picked, so the slot
	/// and auto flag are cleared; any other id fills the slot and turns auto on.
	/// </summary>
	public void zhubtnselect()
	{
		if (m_EnhancedLevel < 3)
			return;

		int basid = m_zhufupanel.getselectbasid ();
		if (basid == -1) 
		{
			m_zhufujuan_btn.SetActive (true);
			m_zhufujuan.gameObject.SetActive (false);
			m_isauto_zhufujuan = false;
			m_zhufu_checkbox.isChecked = false;
		}
		else
		{
			m_zhufujuan_id = basid;
			m_zhufujuan_btn.SetActive (false);
			m_zhufujuan.gameObject.SetActive (true);
			m_zhufujuan.setitem(basid);
			m_zhufu_name.text = Z_Tools.GetGoodsNameByID(basid,true);
			m_isauto_zhufujuan = true;
			m_zhufu_checkbox.isChecked = true;
		}
	}

	/// <summary>
	/// Each band of three target levels (m_EnhancedLevel + 1) accepts exactly one id, and targets 1
	/// to 3 or above 15 accept none. Example: current level 8 gives target 9, so only 299102
	/// returns true.
	/// </summary>
	public bool CheckZhufu(int basid)
	{
		switch (m_EnhancedLevel + 1) 
		{
			case 1:
			case 2:
			case 3:
				break;
			case 4:
			case 5:
			case 6:
				if (basid == 299101)
					return true;
				break;
			case 7:
			case 8:
			case 9:
				if (basid == 299102)
					return true;
				break;
			case 10:
			case 11:
			case 12:
				if (basid == 299103)
					return true;
				break;
			case 13:
			case 14:
			case 15:
				if (basid == 299104)
					return true;
				break;
			
		}

		return false;
	}

	/// <summary>
	/// Unlike zhufujuanbtn there is no level gate; the panel label is set for the target level
	/// after show.
	/// </summary>
	public void xingyunfubtn()
	{
		if(m_equipitem == null)
			return;

		m_xingyunpanel.show (xingbtnselect,false);
		m_xingyunpanel.setshowlabel (m_EnhancedLevel + 1);
	}

	/// <summary>
	/// Callback from m_xingyunpanel. A -1 clears the slot and resets the bonus to 0; any other id
	/// fills the slot and turns auto on.
	/// </summary>
	public void xingbtnselect()
	{
		int basid = m_xingyunpanel.getselectbasid ();
		if (basid == -1) 
		{
			m_xingyunfu_id = 0;
			m_strengthinfo.SetXingYun (m_xingyunfu_id);
			m_xingyunfu_btn.SetActive (true);
			m_xingyunfu.gameObject.SetActive (false);
			m_xingyun_checkbox.isChecked = false;
			m_isauto_xingyunjuan = false;
		}
		else
		{
			m_xingyunfu_id = basid;
			m_xingyunfu_btn.SetActive (false);
			m_xingyunfu.gameObject.SetActive (true);
			m_xingyunfu.setitem(basid);
			m_xinyun_name.text = Z_Tools.GetGoodsNameByID(basid,true);
			m_xingyun_checkbox.isChecked = true;
			m_isauto_xingyunjuan = true;
			m_strengthinfo.SetXingYun(m_xingyunfu_id);
		}

		
	}

	/// <summary>
	/// Clicking the filled icon removes it: with auto off, autozhufujuan resets the id to 0 and
	/// shows the empty button.
	/// </summary>
	public void zhufujuanclick()
	{
		m_zhufu_checkbox.isChecked = false;
		m_isauto_zhufujuan = false;
		autozhufujuan ();
	}

	/// <summary>
	/// Same removal path for the xingyunfu slot.
	/// </summary>
	public void xingyunfuclick()
	{
		m_xingyun_checkbox.isChecked = false;
		m_isauto_xingyunjuan = false;
		autoxingyunfu ();
	}

	/// <summary>
	/// Scans five consecutive ids from Const.Strength_Zhufu_statrid and takes the first one the bag
	/// holds that CheckZhufu accepts for the target level. It reads m_isset before autozhufujuan
	/// clears it, so the "not found" tip shows only after a toggle.
	/// </summary>
	public void selectzhufujuan()
	{
		int itemid = 0;
		for (int i = 0; i < 5; i++) {
			int tempid = Const.Strength_Zhufu_statrid + i;

			int count = Z_Player_Manager.getInstants ().getPlayer_PackageInfo ().getItemNum (tempid, Z_Player_Manager.getInstants ()); 
			if (count > 0 && CheckZhufu (tempid)) {
				itemid = tempid;
				break;
			}
		}
		if (itemid != 0) 
		{
			m_zhufujuan_id = itemid;
			m_zhufujuan_btn.SetActive (false);
			m_zhufujuan.gameObject.SetActive (true);
			m_zhufujuan.setitem (itemid);
			m_zhufu_name.text = Z_Tools.GetGoodsNameByID (itemid, true);
			m_zhufu_biaoqian.color = Color.green;
		} 
		else 
		{
			m_zhufujuan_btn.SetActive (true);
			m_zhufujuan.gameObject.SetActive (false);
			m_zhufu_biaoqian.color = Color.red;
			m_zhufu_checkbox.isChecked = false;
			m_isauto_zhufujuan = false;

			if (m_isset) {
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("beibaomeiyouheshideqianghuazhufujuan"),0,false);
			}
				
		}
	}

	/// <summary>
	/// Checkbox handler: flips the state, copies it into the auto flag and marks the change as
	/// user-made before running the auto selection again.
	/// </summary>
	public void zhufuset()
	{
		if(m_equipitem == null)
			return;

		if (m_EnhancedLevel < 3)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jiayidaojiasanweianquanqianghuashibaibudiaoji"),0,false);
			return;
		}

		m_zhufu_checkbox.isChecked = !m_zhufu_checkbox.isChecked;
		m_isauto_zhufujuan = m_zhufu_checkbox.isChecked;
		m_isset = true;
		autozhufujuan ();
	}

	/// <summary>
	/// Same toggle pattern as zhufuset, with no level gate.
	/// </summary>
	public void xingyunset()
	{
		if(m_equipitem == null)
			return;

		m_xingyun_checkbox.isChecked = !m_xingyun_checkbox.isChecked;
		m_isauto_xingyunjuan = m_xingyun_checkbox.isChecked;
		m_isset = true;
		autoxingyunfu ();
	}

	/// <summary>
	/// Two gates run in order: the material count from selectitme, then m_strengthinfo.m_cancost.
	/// Each failure shows a tip and marks guide 27 finished if it is not yet.
	/// </summary>
	public void qianghua()
	{
		if(m_equipitem == null)
			return;

		if( !m_canqianghua )
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cailiaobuzuqinghuodezugouwupinzhihouzaijinxingqianghua"),0,false);

			if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(27))
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(27);

			return;
		}

		if(!m_strengthinfo.m_cancost)
		{
			Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("notenoughgold"), 0f, false);

			if(!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(27))
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(27);

			return;
		}

		int zhufulevel = 1;
		// Ids are sent as strings, "0" for an empty slot; zhufulevel is fixed at 1.
		NetworkManager.getInstants().RequestEnhanceEquip(m_equipitem.propID,m_qianghuashi_id.ToString(),m_xingyunfu_id.ToString(),zhufulevel,m_zhufujuan_id.ToString(),1);
		C_WaiteControl.ShowDialog();
	}

	/// <summary>
	/// Shows the progress bar and prepares the result. Invoke then calls showresult by name after 3
	/// seconds, matching the 3-second fill in C_Strengthing; renaming showresult would break this
	/// call without an error.
	/// </summary>
	public void showstrengthing(int result,string showlabel)
	{
		m_streagthing.show ();

		m_result.showresult (result,showlabel);
		Invoke("showresult", 3);
	}

	public void showresult()
	{
		// resulthide runs when the result view calls back.
		m_result.setshow (resulthide);
		m_streagthing.hide ();
	}

	/// <summary>
	/// Reloads the same item unless it reached level 15, then recalculates battle value.
	/// </summary>
	public void resulthide()
	{
		if (m_EnhancedLevel > 14) 
		{
			showitem(null);
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaizhuangbeiyizhidingji"),0,false);
		}
		else
			showitem(m_equipitem);

		Z_Player_Manager.getInstants ().getPlayer_fight_battleValue ().CalculateBattleValue (Z_Player_Manager.getInstants (), 0, null);
		int score = Z_Player_Manager.getInstants ().getPlayer_fight_battleValue ().up_score;

		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "qianghua");

	
	}

	/// <summary>
	/// type 0 is treated as success and any other value as failure; nowlevel is the level after the
	/// attempt. Messages use equip.EnhancedLevel before it is overwritten near the end, so the
	/// order of steps matters.
	/// </summary>
	public void FinishStreagth(int type,int nowlevel)
	{
		Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_QiangHua,0,1);
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent( 6, m_equipitem.basicID, nowlevel, 0 );
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent( WorldEventType.TYPE15,1, 1, 0 );

		Z_Equip equip = m_equipitem.Item as Z_Equip;
		Z_Equip_data Eequip_data = (Z_Equip_data)m_equipitem.Data;
		int xuyaonum = GetCailiaoNum (Eequip_data,equip.EnhancedLevel);

		string showlabel = string.Empty;

		if (type == 0) 
		{
			showlabel = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiachenggong").Replace("[XXX]",MessageManager.GetColorSelfName());
			showlabel = showlabel.Replace("[XX]",Eequip_data.getName(false));
			showlabel = showlabel.Replace("[X]",nowlevel.ToString());
			// Successes above level 8 go to SendWordMessage on channel 3; lower ones go only to
			// AddSystemMessage.
			if(nowlevel>8)
			{
				MessageManager.getInstants().SendWordMessage(showlabel,3);
			}
			else
			{
				MessageManager.getInstants().AddSystemMessage(showlabel,1);
			}	
			ForgeZouMaDeng(m_equipitem.propID);
			showlabel = Z_Tools.ui_chars_get("gongxinidexxxchenggongqianghuadaojiaxxx");
			showlabel = showlabel.Replace("[XXX]",Eequip_data.getName(true));
			showlabel = showlabel.Replace("[XX]",nowlevel.ToString());
		}
		else
		{	
			showlabel = Z_Tools.ui_chars_get("xxxwanjiadexxwupinqianghuadaojiashibai").Replace("[XXX]",MessageManager.GetColorSelfName());
			showlabel = showlabel.Replace("[XX]",Eequip_data.getName(true));
			// The failure line shows the attempted level, one above the old level, in red.
			showlabel = showlabel.Replace("[X]","[ff0000]"+(equip.EnhancedLevel+1).ToString()+"[-]");
			MessageManager.getInstants().AddSystemMessage(showlabel,1);

			showlabel = Z_Tools.ui_chars_get("henyihannidexxxqianghuashibaidengjijianxx");
			showlabel = showlabel.Replace("[XXX]",Eequip_data.getName(true));

			// Drop in levels: old 7 and new 5 give "-2", and no drop uses the bubian text.
			int jianlevel = equip.EnhancedLevel - nowlevel;
			if(jianlevel == 0)
				showlabel = showlabel.Replace("[XX]",Z_Tools.ui_chars_get("bubian"));
			else
				showlabel = showlabel.Replace("[XX]","-"+jianlevel);
		}

		// From here on the cached level matches the item, which resulthide and the next selectitme
		// rely on.
		equip.EnhancedLevel = nowlevel;
		m_EnhancedLevel = equip.EnhancedLevel;

		LogSender.getInstants().sendLog("qianghua;tongqian;" +m_strengthinfo.m_cost+ ";"+ Z_Tools.GetGoodsNameByID(Eequip_data.getID(),true)+ ";enhancedlevel;" + nowlevel);
		
		G_CityManager.getInstance().player_touch_controller.update_clothes.InitMyClothes(Z_Player_Manager.getInstants(), -1, false);
		showstrengthing (type,showlabel);
	}

	/// <summary>
	/// Sums EnhancedLevel over all worn equipment, skipping "" and "0" entries and items not found.
	/// It broadcasts only when checkpid is worn and the total is a multiple of ten from 20 to 80.
	/// Example: a total of 30 broadcasts, 35 does not.
	/// </summary>
	public void ForgeZouMaDeng(string checkpid)
	{
		int total = 0;
		bool ishave =false;

		string[] equips = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
		for( int i = 0; i < equips.Length; i++ )
		{	
			if( ! equips[i].Equals( "" ) && ! equips[i].Equals( "0" ) )
			{	
				itemObject obj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID( equips[i] );
				if(obj!=null)
				{
					Z_Equip itemEquip = obj.Item as Z_Equip;
					total +=  itemEquip.EnhancedLevel;
				}

				if(equips[i].Equals(checkpid))
					ishave = true;
			}
		}
		if(ishave)
		{
			if(total==20||total==30||total==40||total==50||total==60||total==70||total==80)
			{

				string champLabel =  Z_Tools.ui_chars_get("gongxixxxquanshenzhuangbeileijiqianghuaxx");
				champLabel = champLabel.Replace("[XXX]",MessageManager.GetColorSelfName());
				champLabel = champLabel.Replace("[XX]",total.ToString());
				MessageManager.getInstants().SendWordMessage(champLabel,3);
			}
		}
	}

	/// <summary>
	/// Material count = ceil(A * (1 + (Level - 5) * C) * B * (1 + D * level)). B comes from rank 0
	/// to 4; any other rank leaves B at 0, which gives 0. Example: rank 0 (B=1), Level 5, level 3
	/// gives 1 * 1 * 2.5, ceiled to 3; rank 3 (B=3), Level 5, level 2 gives 6.
	/// </summary>
	public static int GetCailiaoNum(Z_Equip_data zed,int level)
	{
		float A = 1;

		float B = 0;
		if(zed.getRank() == 0)
		{
			B = 1;
		}
		else if(zed.getRank() == 1)
		{
			B = 1.6f;
		}
		else if(zed.getRank() == 2)
		{
			B = 2.3f;
		}
		else if(zed.getRank() == 3)
		{
			B = 3;
		}
		else if(zed.getRank() == 4)
		{
			B = 4;
		}

		float C = 0.04f;
	
		float D = 0.5f;

		float E = Mathf.Ceil ( A * ( 1 + ( zed.Level - 5 ) * C ) * B * ( 1 + D * level));

		return (int)E;
	}
}
