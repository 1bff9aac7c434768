/*
 * Shows one currency or item the player holds in the exchange shop, as an icon plus the owned
 * count. init picks the icon from basicID: 0 means gold, 1 means diamond, and any other value is
 * an item whose resource string gives the atlas and sprite. It then calls refresh to fill in the
 * count, and refresh can be called again later to update the number.
 */
using UnityEngine;
using System.Collections;

public class G_ShopExchangeGoodsManager : MonoBehaviour {
	
	public UISprite m_icon;

	public UILabel m_num;

	public GameObject get_btn_go;//获取按钮

	private int basicID;
	
	//----这里是图集   系统使用图集
	private string normalBuyIconAtlas = "Atlas_items_1";
	private string goldSpriteName = "icon_gold";
	private string diamondSpriteName = "icon_diamond";

	public void init (int basicID) {
		this.basicID = basicID;

		if(get_btn_go!=null) {
			get_btn_go.SetActive(false);
		}

		if (basicID == 0) {
			m_icon.atlas = Z_Tools.GetUIAtlasByName(normalBuyIconAtlas);
			m_icon.spriteName = goldSpriteName;
		}
		else if (basicID == 1) {
			m_icon.atlas = Z_Tools.GetUIAtlasByName(normalBuyIconAtlas);
			m_icon.spriteName = diamondSpriteName;
		}
		else {
			// The resource string becomes a list whose first entry is the atlas name and whose
			// second entry is the sprite name.
			ArrayList buyIconInfo = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(basicID));
			m_icon.atlas = Z_Tools.GetUIAtlasByName(buyIconInfo[0].ToString());
			// If no atlas is found, init returns early and the count label is never filled.
			if(m_icon.atlas == null){
				return;
			}
			m_icon.spriteName = buyIconInfo[1].ToString();

			//如果是感叹号碎片
			if(basicID == 930001 || basicID == 930002 || basicID == 930003 || basicID == 930004 || basicID == 930005){
				if(get_btn_go!=null) {
					get_btn_go.SetActive(true);
				}
			}
		}
		refresh();
	}

	public void refresh () {
		if (basicID == 0) {
			m_num.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() + "";
		}
		else if (basicID == 1) {
			m_num.text = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() + "";
		}
		else{
			Z_Player_Manager playerMan = Z_Player_Manager.getInstants();
			// Item counts come from the player's package rather than the currency fields.
			m_num.text = playerMan.getPlayer_PackageInfo().getItemNum(basicID, playerMan) + "";
		}
	}

	/// <summary>
    /// 这里主要是显示晶球的获取小助手
	/// </summary>
	private void GetBtn()
	{
		// Only IDs 930001–930005 produce a list. It holds one "0;<level id>;<difficulty>" entry
		// per level that yields the item, and the list goes to the item-source tip.
		if(basicID == 930001 || basicID == 930002 || basicID == 930003 || basicID == 930004 || basicID == 930005){
			ArrayList getItemInfos = new ArrayList ();
			ArrayList level_status_list = C_Level_Status_Control.getInstance().getLevelStatusListByItemID(basicID);
			
			for (int i = 0; i < level_status_list.Count; i++) {
				C_Level_Status level_status = (C_Level_Status)level_status_list[i];
				string itemInfo = "0;"+level_status.getLevelID()+";"+level_status.getLevelDifficulty();
				getItemInfos.Add(itemInfo);
			}
			Z_Tip_ItemFrom.ShowItemFrom(getItemInfos,basicID,1);
		}
	}
	
}
