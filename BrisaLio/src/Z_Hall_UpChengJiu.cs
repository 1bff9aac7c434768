/*
 * Shows one achievement entry in the hall header: its description, a reward icon with a count, and
 * two markers that are shown only while the achievement's state is 1. Show reads the reward as an
 * int array from the achievement data, and the first value picks gold, diamond or a goods item.
 * For an item of type 3, an animated soul sprite replaces the plain icon. Show also stores
 * item_type and item_basic_id, which ClickIcon later uses to open an item or equipment tip.
 * UpdatePos picks the next y slot, and Update slides the object toward that slot.
 */
using UnityEngine;


public class Z_Hall_UpChengJiu : MonoBehaviour
{
	public GameObject ico_soul_go;
	
	public UISprite m_ico;
	public UISprite m_ico_soul;
	public UISprite m_ico_lv;
	public UISprite m_soul_kind;
	public UISprite m_soul_lv;
	public UILabel des_label;
	public UILabel item_num_label;
	
	private Z_Player_ChengJiu current_cj;
	
	private Transform myTransform;
	
	public GameObject hall_up_chengjiu_wc01;
	public GameObject hall_up_chengjiu_wc02;
	
	/// <summary>
	/// Set to 0 for gold, diamond or a null achievement. Otherwise it holds the value of
	/// Player_ItemInfo.getItemType, which ClickIcon switches on: 1 opens an equipment tip, and 2 or
	/// 3 opens an item tip.
	/// </summary>
	private int item_type;
	private int item_basic_id;
	
	private Vector3 my_end_pos;
	private bool update_pos;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void Show(Z_Player_ChengJiu m_cj)
	{
		current_cj = m_cj;
		
		// Reset before the null check, so a null achievement leaves the icon click doing nothing.
		item_type = 0;
		
		if(current_cj == null)
		{
			return;
		}
		
		if(current_cj.state == 1)
		{
			hall_up_chengjiu_wc01.SetActive(true);
			hall_up_chengjiu_wc02.SetActive(true);
		}
		else
		{
			hall_up_chengjiu_wc01.SetActive(false);
			hall_up_chengjiu_wc02.SetActive(false);
		}
		
		des_label.text = current_cj.chengjiu_data.getChengdescribe();
		
		// The array is read as follows. Index [0] is the kind. For kinds 0 and 1, [1] is the
		// amount. For kind 2, [1] is the goods id and [2] is the count. For any other kind, the
		// sprite and label keep whatever the previous Show set.
		int[] item_messages = Z_Tools.SplitStringToIntArray(current_cj.chengjiu_data.getAwardother());
		
		m_ico.enabled = true;
		ico_soul_go.SetActive(false);
		
		if(item_messages[0] == 0)
		{
			m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
			m_ico.spriteName = "icon_gold";
			m_ico_lv.spriteName = "itemstate_0";
			
			item_num_label.enabled = true;
			item_num_label.text = item_messages[1].ToString();
			
			item_type = 0;
		}
		else if(item_messages[0] == 1)
		{
			m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
			m_ico.spriteName = "icon_diamond";
			m_ico_lv.spriteName = "itemstate_0";
			
			item_num_label.enabled = true;
			item_num_label.text = item_messages[1].ToString();
			
			item_type = 0;
		}
		else if(item_messages[0] == 2)
		{
			item_basic_id = item_messages[1];
			
			item_num_label.enabled = true;
			item_num_label.text = item_messages[2].ToString();
			
			item_type = Player_ItemInfo.getItemType(item_basic_id);
			
			int rank = Z_Tools.GetGoodsRankByID(item_basic_id);
			// The resource string splits into an atlas name followed by a sprite name.
			string[] res_info = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(item_basic_id));
			m_ico.atlas = Z_Tools.GetUIAtlasByName(res_info[0]);
			m_ico.spriteName = res_info[1];
			m_ico_lv.spriteName = "itemstate_"+rank;
			
			if(item_type == 3)
			{
				m_ico.enabled = false;
				
				ico_soul_go.SetActive(true);
				
				// For soul items, the rank and resource come from the soul table instead of the
				// goods table, so m_ico_lv is set a second time below.
				hunshuxing_Data hun_data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(item_basic_id);
				
				rank = hun_data.getRank();
				res_info = Z_Tools.SplitStringToArray(hun_data.getResource1());
				
				UIAtlas m_atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
				m_ico_soul.atlas = m_atlas;
				
				// "d2" pads the kind to two digits. For example, kind 3 gives "soul_kind_03" and a
				// first frame of "soul_kind_03_000". The animation uses the same prefix.
				string kind_name = "soul_kind_"+hun_data.getKind().ToString("d2");
				m_ico_soul.spriteName = kind_name+"_000";
				
				UISpriteAnimation m_ani = m_ico_soul.gameObject.GetComponent<UISpriteAnimation>();
				m_ani.namePrefix = kind_name;
				
				m_soul_kind.atlas = m_atlas;
				m_soul_kind.spriteName = "soul_kind1_"+hun_data.getKind1().ToString("d2");
				m_ico_lv.spriteName = "itemstate_"+rank;
				
				m_soul_kind.enabled = true;
				
				// These depths draw the kind badge beneath the soul icon.
				m_soul_kind.depth = 5;
				m_ico_soul.depth = 10;
				
				if(hun_data.getKind() == 3)
				{
					m_ani.framesPerSecond = 20;
				}
				else
				{
					m_ani.framesPerSecond = 10;
				}
				
				m_ico_soul.transform.localScale = new Vector3(50,50,1);
			}
		}
	}
	
	public void ClickIcon()
	{
		// Gold, diamond and empty achievements have no tip to open.
		if(item_type == 0)
		{
			return;
		}
		if(item_type == 2)
		{
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0,item_basic_id.ToString(),(itemObject)null);
		}
		else if(item_type == 3)
		{
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0,item_basic_id.ToString(),(itemObject)null);
		}
		else if(item_type == 1)
		{
			Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0,item_basic_id.ToString(),null,false,true);
		}
	}
	
	public void UpdatePos()
	{
		if(myTransform == null)
		{
			myTransform = transform;
		}
		// The slots cycle -75 → -35 → 5. From 5 the object jumps straight back to -75. The exact
		// float comparisons work because MoveTowards in Update lands exactly on the target. At any
		// other y, the previous end position is kept.
		if(myTransform.localPosition.y == 5)
		{
			// A zero end position makes Update skip the move. The jump to -75 is therefore
			// instant, and update_pos stays true until the next UpdatePos.
			my_end_pos = Vector3.zero;
			
			myTransform.localPosition = new Vector3(myTransform.localPosition.x,-75,myTransform.localPosition.z);
		}
		else if(myTransform.localPosition.y == -35)
		{
			my_end_pos = new Vector3(myTransform.localPosition.x, 5, myTransform.localPosition.z);
		}
		else if(myTransform.localPosition.y == -75)
		{
			my_end_pos = new Vector3(myTransform.localPosition.x, -35, myTransform.localPosition.z);
		}
		
		update_pos = true;
	}
	
    void Update()
    {
        if(update_pos)
		{
			if(my_end_pos.y != 0)
			{
				// At 50 units per second, one 40-unit step takes 0.8 seconds.
				myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition,my_end_pos,50*Time.deltaTime);
				
				if(myTransform.localPosition.y == my_end_pos.y)
				{
					update_pos = false;
				}
			}
		}
    }
}
