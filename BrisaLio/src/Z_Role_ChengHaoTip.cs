/*
 * Activation tip for a title entry. Init fills the option buttons from the entry's add info, shows
 * the required item counts and arena level in white or red, and works out isCanOK. BtnSelect
 * records the chosen option on the entry. OKBtnToSecond opens a confirmation that calls OKBtn,
 * which sends the activation request and hides the tip. When isMan is set, selecting and
 * confirming do nothing.
 */
using UnityEngine;

public class Z_Role_ChengHaoTip : MonoBehaviour {

	public Z_Role_ChengHaoTip_btnInfo[] btninfos;

	public Z_Role_ChengHaoTip_Second tip_second;

	public UILabel need_pk_lv_num_label;
	public UILabel need_doushi_num_label;
	public UILabel need_douyu_num_label;

	public Transform doushi_tran;
	public Transform douyu_tran;
	public Transform need_tran;
	
	
	bool isCanOK;

	Z_Player_Manager player_manager;
	Z_Player_DouShi doushi;

	bool isMan;
	

	int select_doushi_info_index;
	
	int select_index=-1;
	
	// Use this for initialization
	void Start () {
		
	}

	public void show()
	{
		gameObject.SetActive(true);
	}
	
	public void Init(Z_Player_DouShi ds,int doushi_num, int douyu_num, int player_pk_lv, Z_Player_Manager player,bool m_isMan)
	{
		isMan=m_isMan;
		
		player_manager=player;
		doushi=ds;
		
		// Starts true; each unmet requirement below clears it.
		isCanOK=true;

		select_index=-1;




		string infos=doushi.getAddInfo();

		int[] info_parms=Z_Tools.SplitStringToIntArray(infos);

		for(int i=0;i<btninfos.Length;i++)
		{
			// Button i reads three numbers starting at i × 3: an id, a name index and an amount.
			// For example, button 2 reads elements 6, 7 and 8, so infos must hold three numbers
			// per button.
			int index=i*3;
			Z_Role_ChengHaoTip_btnInfo btninfo=btninfos[i];
			int property_id=info_parms[index];
			int property_name=info_parms[index+1];
			string wz_name_id=Const.equipchars_text[property_name].ToString();
			int property_num=info_parms[index+2];
			btninfo.Init(this,wz_name_id,property_num,i,property_id);
		}

		Doushi data=doushi.GetDouShiData();
		int[] shengji_item=Z_Tools.SplitStringToIntArray(data.getShengjiitem());
		int[] jinjie_item=Z_Tools.SplitStringToIntArray(data.getJinjieitem());

		int doushi_shengji_num=shengji_item[1];

		int douyu_jinjie_num=jinjie_item[1];


		string need_doushi_color="[ffffff]";
		if(doushi_num>=doushi_shengji_num)
		{
			need_doushi_color="[ffffff]";
		}
		else
		{
			// NGUI colour markup: red marks a shortfall, and "[-]" ends the colour.
			need_doushi_color="[ff0000]";

			isCanOK=false;
		}
		need_doushi_num_label.text=need_doushi_color+doushi_shengji_num+"[-]";
		
		// A requirement row is hidden when its count is zero.
		if(doushi_shengji_num>0)
		{
			doushi_tran.gameObject.SetActive(true);
		}
		else
		{
			doushi_tran.gameObject.SetActive(false);
		}


		string need_douyu_color="[ffffff]";
		if(douyu_num>=douyu_jinjie_num)
		{
			need_douyu_color="[ffffff]";
		}
		else
		{
			need_douyu_color="[ff0000]";
			isCanOK=false;
		}
		need_douyu_num_label.text=need_douyu_color+douyu_jinjie_num+"[-]";
		
		if(douyu_jinjie_num>0)
		{
			douyu_tran.gameObject.SetActive(true);
		}
		else
		{
			douyu_tran.gameObject.SetActive(false);
		}
		
		
		// The level check runs before 0 is mapped to 1. A requirement of 0 therefore always
		// passes, while the label shows the name of arena level 1.
		int index_index=data.getJinjielv();
		
		int playerpklv=player_pk_lv;
		string need_pk_lv_color="[ffffff]";
		if(playerpklv>=index_index)
		{
			need_pk_lv_color="[ffffff]";
		}
		else
		{
			need_pk_lv_color="[ff0000]";
			isCanOK=false;
		}

		if(index_index==0)
		{
			index_index=1;
		}

		Arena_Data arena_data=Arena_Data_Control.getInstance().getArenadataByLv(index_index);
		string pk_str=arena_data.getName();
		need_pk_lv_num_label.text=need_pk_lv_color+pk_str+"[-]";

		// need_tran is shifted to x 40 when the second requirement row is hidden.
		if(!douyu_tran.gameObject.activeSelf)
		{
			need_tran.localPosition=new Vector3(40,0,0);
		}
	}
	
	/// <summary>
	/// Marks one option as selected and stores its info index on doushi, the object OKBtn passes to
	/// DoushiJiHuo.
	/// </summary>
	public void BtnSelect(int index)
	{
		if(isMan)
		{
			return;
		}
		select_index=index;
		for(int i=0;i<btninfos.Length;i++)
		{
			Z_Role_ChengHaoTip_btnInfo btninfo=btninfos[i];
			if(i==select_index)
			{
				select_doushi_info_index=btninfo.Select(true);
				doushi.info_index=select_doushi_info_index;
			}
			else
			{
				btninfo.Select(false);
			}
		}
	}
	
	/// <summary>
	/// An option must be chosen before the confirmation dialog opens.
	/// </summary>
	public void OKBtnToSecond()
	{
		if(isMan)
		{
			return;
		}
		if(select_index>=0)
		{
			tip_second.show(OKBtn,null);
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingxuanzejihuoshuxing"),0,false);
		}
	}

	/// <summary>
	/// Checks the requirements and the selection again. On success it sends the request, shows the
	/// waiting dialog and hides the tip.
	/// </summary>
	public void OKBtn()
	{
		if(isCanOK)
		{
			if(select_index>=0)
			{
				NetworkManager.getInstants().DoushiJiHuo(doushi);
				C_WaiteControl.ShowDialog();
				hideBtn();
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingxuanzejihuoshuxing"),0,false);
			}
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tiaojianbuzuwudajihuo"),0,false);
		}
	}

	/// <summary>
	/// Hiding the tip also raises Const.update_hall_head_num.
	/// </summary>
	public void hideBtn()
	{
		gameObject.SetActive(false);
		Const.update_hall_head_num=true;
	}


}
