/*
 * Opens a detail tip when a received attachment is clicked. show stores the pack data, and OnClick
 * branches on the item's type. Type 1 opens an equipment tip. Types 8, 10 and 7 open the
 * gold-and-exp tip with kinds 1, 2 and 3. Type 3 opens an item tip that is given the item object.
 * Any other type looks up the item's data by basic ID to choose between the item tip with or
 * without the object.
 */
using UnityEngine;

/// <summary>
/// Shows the detail tip for a received attachment according to its item type.
/// </summary>
public class C_RecivePackMouse : MonoBehaviour {

    /// <summary>
    /// Stays null until show is called, so clicks before that do nothing.
    /// </summary>
    C_PackData m_packdata;

    public void show(C_PackData showpack)
    {
        m_packdata = showpack;
    }

    void OnClick()
    {
        if (m_packdata != null)
        {
			if (m_packdata.m_itemobj.type == 1)
			{
                Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packdata.m_itemobj, false, true);
			}else if(m_packdata.m_itemobj.type == 8){
                Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(1);
            }
            else if (m_packdata.m_itemobj.type == 10)
            {
                Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(2);
            }
            else if (m_packdata.m_itemobj.type == 7)
            {
                Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(3);
            }
			else if(m_packdata.m_itemobj.type == 3){
				Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_packdata.m_itemobj.basicID.ToString(), m_packdata.m_itemobj, null);
			}
			else
			{
				//判断如果是实物，则需要调用显示界面
				bool isshiwu = false;
				// When no item data is found, isshiwu stays false and the tip gets a null object.
				Z_Item_data itemdatatemp = Z_Item_data_Control.getInstants().getItemDataByID(m_packdata.m_itemobj.basicID);
				if (itemdatatemp != null)
				{
					// Takes the effect string as having at least one value; an empty result would
					// fail on effecttemp[0].
					int[] effecttemp = Z_Tools.SplitStringToIntArray(itemdatatemp.getEffect());
					// The item counts as shiwu only when the first effect value equals
					// ITEM_EFFECT_SHIWU; only shiwu items pass their object on to the tip.
					if (Const.ITEM_EFFECT_SHIWU == effecttemp[0])
					{
						isshiwu = true;
					}
				}
				//点击查看，且不显示穿戴按钮
				if (isshiwu)
				{
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_packdata.m_itemobj.basicID.ToString(), m_packdata.m_itemobj, null);
				}else{
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_packdata.m_itemobj.basicID.ToString(), (itemObject)null, null);
				}
			}
        }
    }
}
