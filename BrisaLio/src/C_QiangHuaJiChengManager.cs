using System;
using UnityEngine;

/// <summary>
/// Screen that moves one item's enhancement (father) onto another (son), optionally protected by
/// the bag item 299105.
/// </summary>
public class C_QiangHuaJiChengManager : MonoBehaviour
{
    public C_ItemIco m_father_equip_item;
	public C_ItemIco m_son_equip_item;
	
	public GameObject m_wusun_item;
    public GameObject m_fatherbtn;
    public GameObject m_sonbtn;
    public UILabel m_fathername;
    public UILabel m_sonname;
    public C_JiChengEquips m_jichengequips;
    public C_QiangHuaJiChengInfo m_jichenginfo;
    public C_Strengthing m_streagthing;
    public C_ItemIco m_streagthingitem;
    public GameObject m_result;
	public C_ItemIco m_resultitem;


	public UISprite m_zhuanyi_bg;
	public UISprite m_zhuanyi_label;
	public BoxCollider m_zhuanyi_colider;

    private itemObject m_fatherequip;
    private itemObject m_sonequip;
    private bool m_selectyuguang;
	
	public void show()
	{
		gameObject.SetActive(true);
		init();
	}
	
	/// <summary>
	/// The transfer button's sprite swaps its "3" and "1" digits in place, so its name must contain
	/// exactly one of them for the toggle to work both ways.
	/// </summary>
	public void checkcanzhuanyi()
	{
		if (m_fatherequip != null && m_sonequip != null)
		{
			m_zhuanyi_bg.spriteName = m_zhuanyi_bg.spriteName.Replace("3", "1");
			m_zhuanyi_label.color = Color.white;
		}
		else
		{
			m_zhuanyi_bg.spriteName = m_zhuanyi_bg.spriteName.Replace("1", "3");
			m_zhuanyi_label.color = Color.gray;
		}
	}
	
	//init when you show
	public void init()
	{
		// Clears both picks and the protection choice so every reopening starts from the empty
		// state.
		m_fatherequip = null;
		m_father_equip_item.gameObject.SetActive(false);
		m_fatherbtn.SetActive(true);
		
		m_sonequip = null;
		m_son_equip_item.gameObject.SetActive(false);
		m_sonbtn.SetActive(true);

		m_selectyuguang = false;
		m_wusun_item.SetActive(false);

		m_jichenginfo.setfather(m_fatherequip);
		
		m_fathername.text = Z_Tools.ui_chars_get("fangruchuanchengzhuangbei");
		m_sonname.text = Z_Tools.ui_chars_get("fangrumubiaozhuangbei");
		checkcanzhuanyi();
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
	
	public void fatherbtn()
	{
		
		m_jichengequips.showqianghua();
	}
	
	public void sonbtn()
	{
		// A target can only be chosen once a source exists, since the target list is built from
		// the source item.
		if (m_fatherequip == null)
		{
			return;
		}
		
		m_jichengequips.showjicheng(m_fatherequip);
	}
	
	/// <summary>
	/// Choosing a new source discards any target and protection choice, because they were computed
	/// against the previous source.
	/// </summary>
	public void SetFatherEquip(itemObject fatherequip)
	{
		m_fatherequip = fatherequip;
		
		m_father_equip_item.gameObject.SetActive(true);
		m_father_equip_item.setitem(m_fatherequip.basicID);
		
		m_fatherbtn.SetActive(false);
		
		m_jichengequips.hide();
		
		////sonselect
		m_sonequip = null;
		
		m_son_equip_item.gameObject.SetActive(false);
		m_sonbtn.SetActive(true);
		
		m_jichenginfo.setfather(m_fatherequip);

		//////selectyuguaang
		m_selectyuguang = false;
		m_wusun_item.SetActive(false);
		
		m_fathername.text = Z_Tools.ui_chars_get("chuanchenghouxiaoshi");
		m_sonname.text = Z_Tools.ui_chars_get("fangrumubiaozhuangbei");
		checkcanzhuanyi();
	}
	
	public void SetSonEquip(itemObject sonequip)
	{
		m_sonequip = sonequip;
		
		m_son_equip_item.gameObject.SetActive(true);
		m_son_equip_item.setitem(m_sonequip.basicID);
		// The progress and result icons are set here so they already show the target item when the
		// transfer finishes.
		m_streagthingitem.setitem(m_sonequip.basicID);
		m_resultitem.setitem(m_sonequip.basicID);

		m_sonbtn.SetActive(false);
		
		m_jichengequips.hide();
		
		m_jichenginfo.setson(m_sonequip, m_fatherequip);
		
		m_sonname.text = Z_Tools.GetGoodsNameByID(sonequip.basicID, true);

		// Re-sends the protection flag because setson recomputes the info panel for the new pair.
		m_jichenginfo.setyuguang(m_selectyuguang);
		
		checkcanzhuanyi();
	}
	
	/// <summary>
	/// Toggles protection; turning it on requires at least one 299105 in the bag, otherwise a tip
	/// is shown and nothing changes.
	/// </summary>
	public void wusunbtn()
	{
		if (m_fatherequip != null && m_sonequip != null)
		{
			if (m_selectyuguang)
			{
				m_selectyuguang = false;
				m_wusun_item.SetActive(false);
				m_jichenginfo.setyuguang(m_selectyuguang);
			}
			else
			{
				int bagnum = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetNumByBasicID(299105);
				if (bagnum > 0)
				{
					m_selectyuguang = true;
					m_wusun_item.SetActive(true);
					m_jichenginfo.setyuguang(m_selectyuguang);
				}
				else
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("beibaomeiyouyueguangbaohe"), 0, false);
					return;
				}
			}
			
			checkcanzhuanyi();
		}
	}
	
	public void zhuanyi()
	{
		if (m_fatherequip != null && m_sonequip != null)
		{
			// The stored m_xiaohaoxuanshi is checked, but the prompt shows Getxiaohao(); both come
			// from the info panel.
			if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= m_jichenginfo.m_xiaohaoxuanshi)
			{
				// "[XXX]" in the localized text is the placeholder for the premium cost.
				string showlabel = Z_Tools.ui_chars_get("shifouhuafeixxxxuanshijinxingzhuangbeichuancheng").Replace("[XXX]", m_jichenginfo.Getxiaohao().ToString());
				
				C_AffirmManager.ShowAffirm(showlabel, okchuancheng);
			}
			else
			{
				G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
				return;
			}
		}
	}
	
	/// <summary>
	/// Runs only from the confirmation dialog; the wait dialog blocks input until the server
	/// replies.
	/// </summary>
	public void okchuancheng()
	{
        NetworkManager.getInstants().equipChuancheng(m_fatherequip.propID, m_sonequip.propID, m_selectyuguang);
        C_WaiteControl.ShowDialog();
        LogSender.getInstants().sendLog("chuancheng;"+ Z_Tools.GetGoodsNameByID(m_fatherequip.basicID, true)+ ";fatherlv;" + m_jichenginfo.m_fatherlv+ ";" + Z_Tools.GetGoodsNameByID(m_sonequip.basicID, true)+ ";isselectyueguangbaohe;" + m_selectyuguang);
	}
	
	public void finish()
	{
		m_streagthing.show();
		
		// The strengthening animation plays for 3 seconds before the result replaces it.
		Invoke("showresult", 3);
	}
	
	public void showresult()
	{
		m_result.SetActive(true);
		m_streagthing.hide();
	}
	
	public void hideresult()
	{
		m_result.SetActive(false);
		// Closing the result resets the screen, since the source item no longer carries its
		// enhancement.
		init();
	}
}
