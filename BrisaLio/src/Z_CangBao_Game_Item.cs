/*
 * Shows a reward item's icon and rank frame for a dungeon card. The icon is drawn grey when the
 * dungeon is closed, and item details are shown on click only while it is open.
 */
using UnityEngine;

public class Z_CangBao_Game_Item : MonoBehaviour 
{
	public UISprite m_ico;
	public UISprite m_ico_lv;

	Z_Item_data item_data;

	bool isOpen;

	void Start () 
	{
	
	}

	public void Init(int item_basic_id , bool m_isOpen )
	{
		isOpen    = m_isOpen;

		// The item id must resolve to item data, because the following lines read from it.
		item_data = Z_Item_data_Control.getInstants().getItemDataByID( item_basic_id );

		int rank		= item_data.getRank();
		
		// The resource string splits into an atlas name (index 0) and a sprite name (index 1).
		string[] icon	= Z_Tools.SplitStringToArray(item_data.getResource());
		m_ico.atlas		= Z_Tools.GetUIAtlasByName(icon[0]);
		m_ico.spriteName= icon[1];
		
		// Rank frames use sprites named itemstate_ followed by the rank, for example itemstate_3.
		m_ico_lv.spriteName = "itemstate_" + rank; // 修改slotgo_control图集中的图片 

		if( isOpen )
		{
			m_ico.color     = Color.white;
			m_ico_lv.color  = Color.white;
		}
		else
		{
			m_ico.color     = Color.gray;
			m_ico_lv.color  = Color.gray;
		}
	}

	void OnClick ()
	{
		if( isOpen )
		{
			// The item tip appears only while the dungeon is open.
			Z_Tip_Manager.getInstants().StartTipPopItemInfo( 0, item_data.getID().ToString(), (itemObject)null, null );
		}
	}
}
