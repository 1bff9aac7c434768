/*
 * Draws one breakdown slot and reports clicks and drops on it. Init gives the slot its index and
 * the panel's two handlers. SetData either blanks the slot or shows an item's icon, level frame,
 * rank effect and count. For equipment it also builds a title naming the materials returned. On
 * click or drop the slot writes its index into C_ForgeMonoManager.g_clicktype before calling the
 * handler, because the handlers read that static to know which slot was hit.
 */
using System;
using UnityEngine;

public class C_Resolve_Drop : MonoBehaviour
{
    public UISprite m_ico;
    public UISprite m_icolv;
    public UILabel m_title;
    public UILabel m_numberlabel;
    public GameObject m_titleobj;
    private Action m_dropother;
    private Action m_dropremove;
    /// <summary>
    /// Slot index from Init; -1 until then.
    /// </summary>
    private int m_type = -1;
    public Z_ItemRankEff m_rankeff;

    public void Init(int type, Action dropother, Action dropremove)
    {
        this.m_type = type;
        this.m_dropother = dropother;
        this.m_dropremove = dropremove;
    }

    public void SetData(C_PackData showdata)
    {
        if (showdata == null)
        {
            this.m_ico.enabled = false;
            this.m_icolv.enabled = false;
            this.m_numberlabel.enabled = false;
            if ((null != this.m_titleobj))
            {
                this.m_titleobj.SetActive(false);
            }
            // Rank effect 0 clears the effect for an empty slot.
            m_rankeff.Init(0);
        }
        else
        {
            m_rankeff.Init(showdata.m_itemobj.basicID);
            this.m_ico.enabled = true;
            this.m_icolv.enabled = true;
            this.m_numberlabel.enabled = true;
            UIAtlas atlas = Z_Tools.GetUIAtlasByName(showdata.m_atlasname);
            this.m_ico.atlas = atlas;
            this.m_ico.spriteName = showdata.m_IcoName;
            this.m_icolv.spriteName = "itemstate_" + showdata.m_itemlv;
            // Type 1 items are read as equipment: the count label is hidden, and the title lists
            // what the breakdown returns.
            if (showdata.m_Type == 1)
            {
                this.m_numberlabel.enabled = false;
                if ((null != this.m_titleobj))
                {
                    this.m_titleobj.SetActive(true);
                }
                Z_Equip_data data = (Z_Equip_data)(showdata.m_itemobj.Data);
                Z_Equip item = (Z_Equip)(showdata.m_itemobj.Item);
                StrengthEn_Data qh_data = StrenthEn_Data_Control.getInstants().GetStrenthByLV(item.EnhancedLevel);
                string sip = data.getSuipiannub();
                // The fragment string splits into [item id, count], so the title starts as the
                // fragment name, then X and the count, e.g. a count of 5 gives name X5.
                int[] nums = Z_Tools.SplitStringToIntArray(sip);
                string namp = Z_Tools.GetGoodsNameByID(nums[0], true);
                string name = namp + "X" + nums[1];
                // Enhanced items add the materials returned for their enhancement level: C ranks
                // use the common amount joined with a space, A ranks the advanced amount joined
                // with a plus. Other ranks add nothing.
                if (item.EnhancedLevel > 0)
                {
                    if (data.Rank == (int)E_EquipRank.C || data.Rank == (int)E_EquipRank.C_Plus ||data.Rank==(int)E_EquipRank.C_Plus_Plus)
                    {
                        string cs = qh_data.getAcquire_common();//加上返还的材料
                        nums = Z_Tools.SplitStringToIntArray(cs);
                        namp = Z_Tools.GetGoodsNameByID(nums[0], true);
                        name = name + " " + namp + "X" + nums[1];
                    }
                    else if (data.Rank == (int)E_EquipRank.A || data.Rank == (int)E_EquipRank.A_Plus)
                    {
                        string cs = qh_data.getAcquire_advanced();//加上返还的材料
                        nums = Z_Tools.SplitStringToIntArray(cs);
                        namp = Z_Tools.GetGoodsNameByID(nums[0], true);
                        name = name + "+" + namp + "X" + nums[1];
                    }
                }
                this.m_title.text = name;
            }
            else
            {
                if ((null != this.m_titleobj))
                {
                    this.m_titleobj.SetActive(false);
                }
            }
            // The count text is set for every item, even when the label is hidden for equipment.
            this.m_numberlabel.text = showdata.m_Number.ToString();
        }
    }

    /// <summary>
    /// NGUI sends OnClick to this object; with no remove handler set, the click does nothing.
    /// </summary>
    private void OnClick()
    {
        if (null != m_dropremove)
        {
            C_ForgeMonoManager.g_clicktype = this.m_type;
            this.m_dropremove();
        }
    }
    private void OnDrop(GameObject drag)
    {
        // NGUI sends OnDrop when a drag is released over this slot; it is acted on only while the
        // list has an item picked up in g_clickdata.
        if (((null != m_dropother) && (C_ForgeMonoManager.g_clickdata != null)))
        {
            C_ForgeMonoManager.g_clicktype = this.m_type;
            this.m_dropother();
        }
    }
}
