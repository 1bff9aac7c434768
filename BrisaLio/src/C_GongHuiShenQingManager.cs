/*
 * Opens the join-request panel and copies the current guild's requests into a typed list for
 * C_ShenQingPacks. The m_zanwuobj placeholder is shown only when there are no requests.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_GongHuiShenQingManager : MonoBehaviour {

	public C_ShenQingPacks m_shenqingpacks;
	public GameObject m_zanwuobj;

	public void show(){
		this.gameObject.SetActive (true);
		refreshpack ();
	}

	public void hide(){
		this.gameObject.SetActive(false);
	}

	public void refreshpack(){
		List<GuildEnterRequest> showrequst = new List<GuildEnterRequest>();
		int zongcount = Z_Player_Manager.getInstants().getplayerguild().GetGuild().getRequests().Count;
		for(int i = 0; i < zongcount; i++){
			// Because of the `as` cast, an entry that is not a GuildEnterRequest is added as null
			// rather than throwing.
			showrequst.Add(Z_Player_Manager.getInstants().getplayerguild().GetGuild().getRequests()[i] as GuildEnterRequest);
		}
		m_shenqingpacks.show (showrequst);
		if(zongcount == 0){
			m_zanwuobj.SetActive(true);
		}
		else{
			m_zanwuobj.SetActive(false);
		}
	}
}
