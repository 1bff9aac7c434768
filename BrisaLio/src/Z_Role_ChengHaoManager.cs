/*
 * Fills each title entry from the player's entry list, in order, together with the counts of two
 * package items. For another player's info the counts stay 0 and both labels show "--".
 * chenghao_subs must be at least as long as all_doushi_list.
 */
using UnityEngine;

public class Z_Role_ChengHaoManager : MonoBehaviour {

	public Z_Role_ChengHaoSub[] chenghao_subs;

	public UILabel doushi_num_label;
	public UILabel douyu_num_label;
	
	Z_Player_Manager player_manager;
	// Use this for initialization
	void Start () {
	
	}

	public void UpdateChengHao(Z_Player_Manager player_m,bool isOtherInfo)
	{
		player_manager=player_m;
		int doushi_num=0;
		int douyu_num=0;
		if(isOtherInfo)
		{

		}
		else
		{
			// The counts come from the player's package only when the player is viewing their own
			// info.
			doushi_num= player_manager.getPlayer_PackageInfo().getItemNum(420021, player_manager);
			douyu_num= player_manager.getPlayer_PackageInfo().getItemNum(420022, player_manager);
		}
		
		Z_Player_DouShiManager doushi_m=player_manager.getPlayerDoushiManager();

		for(int i=0;i<doushi_m.all_doushi_list.Length;i++)
		{
			Z_Player_DouShi m_doushi=doushi_m.all_doushi_list[i];

			chenghao_subs[i].Init(m_doushi,doushi_num,douyu_num,player_manager,isOtherInfo);
		}

		if(isOtherInfo)
		{
			doushi_num_label.text = "--";
			douyu_num_label.text = "--";
		}
		else
		{
			doushi_num_label.text = doushi_num.ToString ();
			douyu_num_label.text = douyu_num.ToString ();
		}




	}
}
