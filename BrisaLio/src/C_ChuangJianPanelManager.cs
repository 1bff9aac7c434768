/*
 * A create-guild dialog that shows the diamond and item costs, checks the typed name and asks for
 * confirmation before sending the create request. Costs are drawn in red through NGUI colour tags
 * when the player has too little. Update watches a static flag raised elsewhere after a diamond
 * purchase, clears it and redraws the diamond cost.
 */
using UnityEngine;

//创建公会界面
public class C_ChuangJianPanelManager : MonoBehaviour {
	public UIInput m_gonghui_name;
	public UILabel m_diamond_num;
	public UILabel m_jiuzhou_num;
	private string m_guildname = string.Empty;
	/// <summary>
	/// This value is passed both to getItemNum and to the item tip in icoclick, and the dialog
	/// shows the cost as 1x.
	/// </summary>
	private int m_jiuzhouding = 210034;

	void Update () {
		if(G_BuyDiamondComponent.g_otherbuyenddiamond){
			G_BuyDiamondComponent.g_otherbuyenddiamond = false;
			refreshdiamond();
		}
	}

	public void show(){
		this.gameObject.SetActive(true);
		m_gonghui_name.text = string.Empty;
		refreshdiamond();
		if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(m_jiuzhouding, Z_Player_Manager.getInstants()) == 0){
			m_jiuzhou_num.text = "[ff0000]1x";
		}else{
			m_jiuzhou_num.text = "1x";
		}
	}

	public void hide(){
		this.gameObject.SetActive(false);
	}

	public void refreshdiamond(){
		if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < ClientConst.getInstants().getCreate_guild_need_diamond()){
			m_diamond_num.text = "[ff0000]"+ClientConst.getInstants().getCreate_guild_need_diamond();
		}else{
			m_diamond_num.text = ""+ClientConst.getInstants().getCreate_guild_need_diamond();
		}
	}

	//创建新公会按钮点击事件
	public void chuangjian(){
		m_guildname = m_gonghui_name.text;
		// Strips the separator character, spaces, full-width spaces and line breaks before any
		// check, so a name made only of spaces counts as empty.
		m_guildname = m_guildname.Replace("|","").Replace(" ","").Replace("　","").Replace(" ","").Replace("\n","").Replace("\r","");

		// The checks run in this order: total charge below 6, empty name, sensitive word (which
		// also clears the input), too few diamonds, and no item. The first failure stops creation.
		if(Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB() < 6){
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("vip15createguild"));
			return;
		}

		if(m_guildname.Equals(string.Empty)){
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gonghuimingweikong"));
			return;
		}
		if(Z_Tools.checkHasSensitiveWord(m_guildname)){
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gonghuiminghanfeifazifu"));
			m_gonghui_name.text = string.Empty;
			return;
		}
		
		if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < ClientConst.getInstants().getCreate_guild_need_diamond()){
			// Opens the purchase panel with refreshdiamond as the callback, so the cost colour
			// updates after buying.
			G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,refreshdiamond);
			return;
		}
		if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(m_jiuzhouding, Z_Player_Manager.getInstants()) == 0){
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("meiyoujiuzhouding"));
			return;
		}
		// The cleaned name replaces the [XXX] placeholder in the confirmation text, and
		// okchuangjian later sends the same stored m_guildname.
		string m_showstr = Z_Tools.ui_chars_get("quedingchuangjianxxxgonghui").Replace("[XXX]",m_guildname);
		C_AffirmManager.ShowAffirm(m_showstr,okchuangjian,cancelchuangjian);
	}
	//确认创建公会
	public void okchuangjian(){
		GuildMessageSender.Instance().createGuild(m_guildname);
		C_WaiteControl.ShowDialog();
	}
	//取消创建公会
	public void cancelchuangjian(){
	}

	//点击图标
	public void icoclick(){
		Z_Tip_Manager.getInstants().StartTipPopItemInfo(0,""+m_jiuzhouding,(itemObject)null,null);
	}
}
