/*
 * Opens a panel that, from a list of prop IDs, picks the best-scoring usable equipment for each
 * equipment part and shows one entry per part. ShowWildRage copies the IDs into a static array and
 * calls Init, which filters and groups them, creates one entry per part under equips_table and
 * repositions the table. Init turns player actor control off; hide turns it back on and destroys
 * the panel.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Logging;

public class C_WildRageManager : MonoBehaviour {
	
	public UITable equips_table;
	/// <summary>
	/// Static, so Init and Reset read the list saved by the latest ShowWildRage call.
	/// </summary>
	private static string[] equip_pids;
	// Use this for initialization
	public void Init(bool isReset = false){
		
		Const.setGameActorControl(false);
		// Existing entries are only deactivated, not destroyed, before new ones are added.
		for(int i=0; i<equips_table.transform.childCount; i++){
			equips_table.transform.GetChild(i).gameObject.SetActive(false);
		}
		
		Hashtable equip_hashtable = new Hashtable();
		int len = equip_pids.Length;
		for(int equip_i=0; equip_i<len; equip_i++){
			string propID = equip_pids[equip_i];
			Z_Player_Manager player_manager = Z_Player_Manager.getInstants();
			itemObject itemobject = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(propID);
			if(itemobject == null)
				continue;
			//强制重取一下数据，避免数据有问题
			itemobject.CalculateInfo(true);
			Z_Equip_data equipdata = (Z_Equip_data)itemobject.Data;

			//只能比同职业和通用的装备
			int E_pro = equipdata.getProfession();
			// An item is kept only if its add_score is positive, its level does not exceed the
			// player's, and its profession is 0 or matches the player's.
			if(itemobject.add_score <= 0) continue;
			if(equipdata.getLevel() > player_manager.getPlayeInfo().getActorlv())
				continue;
			if(E_pro != 0 && E_pro !=  Z_Player_Manager.getInstants().getPlayeInfo().getProfession()){
				continue;
			}
			int part = equipdata.getPart();
			// Per part the higher add_score wins; on a tie the item seen first stays.
			if(equip_hashtable.ContainsKey(part)){
				itemObject itemtmp = (itemObject)equip_hashtable[part];
				if(itemobject.add_score > itemtmp.add_score){
					equip_hashtable[part] = itemobject;
				}
			}else{
				equip_hashtable.Add(part, itemobject);
			}
		}
		foreach(int key in equip_hashtable.Keys){
			itemObject itemtmp = (itemObject)equip_hashtable[key];
			string propID = itemtmp.propID;
			Transform equip_bt = null;
			if(equip_bt == null){
				GameObject equip_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/wild_equip")) as GameObject;
				equip_bt = equip_go.transform;
			}
			equip_bt.gameObject.SetActive(true);
			equip_bt.parent = equips_table.transform;
			equip_bt.localScale = Vector3.one;
			equip_bt.localPosition = Vector3.zero;
			Z_Wild_Equip z_Wild_Equip = equip_bt.GetComponent<Z_Wild_Equip>();
			z_Wild_Equip.Init(propID, this);


			//排序 和英雄修炼黄金槽排序一致，按最高评分排序
			int orderNu = 10000000 - z_Wild_Equip.add_score;
			int equipLV = 0;
			equip_bt.name = "e_"+equipLV+"_"+ orderNu.ToString("d8") +"_"+ propID;

		}
		
		equips_table.Reposition();
		
		
		
	}
	
	
	
	public void Reset(){
		Init(true);
	}

    public void hide()
    {
        Const.setGameActorControl(true);
        Destroy(gameObject);
    }
	public static void ShowWildRage(List<string> m_equip_pids){
		GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/WildRage")) as GameObject;
		Transform tans = go.transform;
		tans.name = "WildRage";
		tans.parent = G_PanelRoot.instance.uiRoot;
		tans.localScale = Vector3.one;
		tans.localPosition = new Vector3(0, 0, -700);

		C_WildRageManager wildragemanager = tans.GetComponent<C_WildRageManager>();

		equip_pids = new string[m_equip_pids.Count];
		m_equip_pids.CopyTo(equip_pids);
		wildragemanager.Init();
	}
}
