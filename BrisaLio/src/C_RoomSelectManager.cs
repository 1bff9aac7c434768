/*
 * Room selection panel. show asks the server for the room list. refresh fills each C_RoomPack by
 * position and stores the card with the lowest quality value in the static g_upqualitobj. shuaxin
 * checks the refresh cost: a zero cost refreshes at once, a cost above the player's diamonds opens
 * the buy panel, and any other cost asks for confirmation first.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_RoomSelectManager : MonoBehaviour {
	public static GameObject g_upqualitobj;

	public C_RoomPack[] m_rooms;
	public UILabel m_xuanshi;

	public UISprite m_ico;
	public UILabel m_shouci;

	void Start () {
		
	}

	void Update () {
		
	}
	public void show(){
		this.gameObject.SetActive(true);
		NetworkManager.getInstants().getLianqigeRoomList();
		C_WaiteControl.ShowDialog();
	}
	public void hide(){
		this.gameObject.SetActive(false);
	}

	public void refresh(List<int> qualits){
		// Starts above any quality used here. The strict less-than keeps the first lowest card;
		// for example, [3,1,1] picks index 1.
		int ming=10;
		for(int i=0;i<m_rooms.Length;i++){
			// qualits needs at least as many entries as m_rooms, because it is indexed in step
			// with it.
			m_rooms[i].show(qualits[i]);
			if(qualits[i]<ming){
				ming=qualits[i];
				g_upqualitobj=m_rooms[i].gameObject;
			}
		}
		refreshdiamond();

		Z_Player_Manager.getInstants ().getPlayer_GuideInfo().UpdateGuideHideEvent("14","zhanyongshow");
	}


	public void shuaxin(){
		int mydiamond= Lianqige.getInstance().getrereshdiamond();
		if (mydiamond > 0) {
			if(mydiamond>Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond()){

				// refreshdiamond is passed as the callback so the cost label can be redrawn after
				// a purchase.
				G_BuyDiamondComponent.getInstance ().show (G_PanelRoot.instance.promptRoot, new System.Action (refreshdiamond), false);
				return;
			}
			string str=Z_Tools.ui_chars_get("shifouquerenhuafeixxxuanshishuaxinfangjian");

			// Puts the cost into the "[XXX]" placeholder of the localized text.
			str=str.Replace("[XXX]",mydiamond+"");
			C_AffirmManager.ShowAffirm(str, new System.Action(okshuaxin),null,"","",true);
		}else{
			okshuaxin();
		}
	}

	public void refreshdiamond(){

		int mydiamond= Lianqige.getInstance().getrereshdiamond();
		if (mydiamond > 0) {
			m_ico.enabled=true;
			m_xuanshi.enabled=true;
			m_shouci.enabled=false;

			if(mydiamond>Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond()){
				// The red colour prefix marks a cost the player cannot pay.
				m_xuanshi.text="[ff0000]-"+mydiamond;
			}else{
				m_xuanshi.text="-"+mydiamond+"";
			}

		}else{
			m_ico.enabled=false;
			m_xuanshi.enabled=false;
			m_shouci.enabled=true;
		}
	}

	public void okshuaxin(){
		NetworkManager.getInstants().refreshLianqigeRoom();
		C_WaiteControl.ShowDialog();
	}
}
