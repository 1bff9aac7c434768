/*
 * Handles exchange-code redemption. ExchangeGoods sends the device id, code, zone and channel
 * through SendToServerMessage, which queues the message under ExchangeSystem along with the u_id.
 * The server's answer reaches RecvServerCallBack, which shows failures as a red tip and passes
 * success on to ExchangeGoodsCallBack. That method decodes the record with SL_ExchangeInfo, grants
 * the reward according to its type and shows a success tip. When MainMenuManager exists, it is
 * told the activation result.
 */
using System;
using Sfs2X.Entities.Data;

/*
 * @if ExchangeSystemManager class
 * @usage 用于兑换码的功能处理
 */
public class SL_ExchangeManager
{
	public  SL_ExchangeManager()
	{
	}
	
	private static SL_ExchangeManager s_Instance = null;
	public static SL_ExchangeManager GetInstance()
	{
		if(s_Instance == null)
		{
			s_Instance = new SL_ExchangeManager();
		}
		return s_Instance;
	}
	//发送消息到服务器
	public void SendToServerMessage(string strMethod, SFSObject objData)
	{
		ISFSObject _sfsobj = new SFSObject();
		string u_id = Z_Player_Manager.getInstants().getU_id();
		_sfsobj.PutUtfString("u_id", u_id);
		_sfsobj.PutUtfString("Method", strMethod);
		_sfsobj.PutSFSObject("Data", objData);
		
		ServerSendList.getInstants().addANewMessage("ExchangeSystem", _sfsobj);
	}
	
	//内部服务器回调
	public void RecvServerCallBack(ISFSObject dt)
	{
		string method = dt.GetUtfString("Method");
		int bSuccess = dt.GetInt("bSuccess");
		
		if(method.Equals("exchangegoods"))
		{
			string strText = string.Empty;
			// Only 1 counts as success. Codes 0 and 2 to 6 each pick a text key that is translated
			// and shown, and any other value returns with no tip and no main-menu notice.
			switch(bSuccess)
			{
			case 0:
				strText = "duihuanbucunzai";
				break;
			case 1:
				ExchangeGoodsCallBack(dt);
				return;
			case 2:
				strText = "duihuanguole";
				break;
			case 3:
				strText = "duihuanyilingqu";
				break;
			case 4:
				strText = "duihuanbeibaoman";
				break;
			case 5:
				strText = "duihuanyiguoqi";
				break;
			case 6:
				strText = "libaowufazaidangqianqudaoshiyong";
				break;
			default:
				return;
			}
			strText = Z_Tools.ui_chars_get(strText);
			Z_Tip_Manager.getInstants().StartTipLabel(strText, UnityEngine.Color.red, 0f);
			
			// The main menu is told the activation failed only when an instance exists.
			if (null != MainMenuManager.getInstance())
			{
				//通知mainmenu激活
				MainMenuManager.getInstance().acceptServerActivationResult(false);
			}
		}
	}
	
	// 兑换码兑换
	public void ExchangeGoods(string exchangecode) 
	{
		SFSObject _sfsobj = new SFSObject();
		_sfsobj.PutUtfString("devid", PlayerDevID.getInstants().DevID);
		_sfsobj.PutUtfString("exchangecode",exchangecode);
		_sfsobj.PutUtfString("zoneid", PlayerDevID.getInstants().zone.getId());
		_sfsobj.PutUtfString("channelid", PlayerDevID.getInstants().channelID);
		SendToServerMessage("exchangegoods", _sfsobj);
	}
	
	//兑换回调
	public void ExchangeGoodsCallBack(ISFSObject dt)
	{
		// 兑换码信息
		ISFSArray exchangeinfoarr = dt.GetSFSArray("exchangeinfo");
		SL_ExchangeInfo exchangeinfo = new SL_ExchangeInfo();
		// 进行提示（XX类型XX数量，获得成功）
		string strTip = Z_Tools.ui_chars_get("exchange") + Z_Tools.ui_chars_get("chenggong");
		// The record starts at slot 0 of the exchangeinfo array, and its type decides which reward
		// branch runs.
		exchangeinfo.GetData(exchangeinfoarr,0);
		switch(exchangeinfo.getM_nType())
		{
		case 0:// vip码
			if (null != MainMenuManager.getInstance())
			{
				//通知mainmenu激活
				MainMenuManager.getInstance().acceptServerActivationResult(true);
			}
			break;
		case 1:// 物品码
			int itemobjectcount = dt.GetInt("itemobjectcount");
			ISFSArray itemobjectarr = dt.GetSFSArray("itemobject");
			int index = 0;
			for(int i=0;i<itemobjectcount;i++)
			{
				itemObject _item = new itemObject();
				// Items lie back to back in one array, so each GetData call starts where the
				// previous one ended.
				index = _item.GetData(itemobjectarr,index);
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(_item, Z_Player_Manager.getInstants(),true);
				// Every item is added to the package, but only the first one names the reward in
				// the tip. The count shown is the record's count, not itemobjectcount.
				if(i==0)// 第一件物品信息提示
				{
					// The 300000 range is tested before the open-ended >= 200000 test so that
					// those ids reach the hunshuxing table. Other ids from 200000 up use the item
					// table, and ids below 100000 add no name to the tip.
					if(_item.basicID >= 100000 && _item.basicID < 200000)
					{
						Z_Equip_data _equip = Z_Equip_data_Control.getInstants().getEquipDataByID(_item.basicID);
						strTip = strTip +","+ Z_Tools.ui_chars_get("huode") + exchangeinfo.getM_nCount().ToString() + Z_Tools.ui_chars_get("ge") + 
							Const.item_rank_colors[_equip.getRank()] +
							_equip.getName(true) +"[-]";
					}
					else if(_item.basicID >= 300000 && _item.basicID < 400000)
					{
						hunshuxing_Data _Hunshuxing = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(_item.basicID);
						strTip = strTip + ","+Z_Tools.ui_chars_get("huode") + exchangeinfo.getM_nCount().ToString() + Z_Tools.ui_chars_get("ge") + 
							Const.item_rank_colors[_Hunshuxing.getRank()] +
							_Hunshuxing.getName(true) + "[-]";
					}
					else if(_item.basicID >= 200000)
					{
						Z_Item_data _item_data = Z_Item_data_Control.getInstants().getItemDataByID(_item.basicID);
						strTip = strTip + ","+Z_Tools.ui_chars_get("huode") + exchangeinfo.getM_nCount().ToString() + Z_Tools.ui_chars_get("ge") + 
							Const.item_rank_colors[_item_data.getRank()] +
							_item_data.getName(true) + "[-]";
					}
				}
			}
			break;
		case 2:// 金币
			Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(exchangeinfo.getM_nCount());
			strTip = strTip + ","+Z_Tools.ui_chars_get("huode") + exchangeinfo.getM_nCount().ToString() + Z_Tools.ui_chars_get("tongqian");
			break;
		case 3:// 钻石
			Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(exchangeinfo.getM_nCount());
			strTip = strTip + ","+Z_Tools.ui_chars_get("huode") + exchangeinfo.getM_nCount().ToString() + Z_Tools.ui_chars_get("xuanshi");
			break;
		default:
			break;
		}
		// Shown for every type, including 0 and unknown types, which get only the success text
		// with no reward detail.
		Z_Tip_Manager.getInstants().StartTipLabel(strTip,0f,false);
	}
}
