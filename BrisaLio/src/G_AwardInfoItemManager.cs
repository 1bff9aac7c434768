/*
 * Shows one stage drop as an icon. refreshShow looks the id up as either an item or an equipment
 * record, then sets the icon atlas, sprite and rank frame from it. The whole object is hidden when
 * the id is 0 or no record is found. OnClick uses the record kept by the last refreshShow to pick
 * which tip to open, so a click before any refresh does nothing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 功能说明：副本掉落物品Item。
/// </summary>
public class G_AwardInfoItemManager : MonoBehaviour
{

    //状态基础串
    private static string stateBase = "itemstate_";

    public UISprite iconAward;
    public UISprite iconAwardRank;
    public GameObject ratityIcon;

    public GameObject rank_eff_go;
    private Z_ItemRankEff rank_eff;

    private G_LevelInformation levelInfo;
    private Z_Item_data itemData;
    private Z_Equip_data equipData;
    /// <summary>
    /// 刷新显示
    /// </summary>
    /// <param name="isItemData">是否是道具类型，否则为装备类型</param>
    /// <param name="basicID">id</param>
    public void refreshShow(bool isItemData, int basicID, int difficulty)
    {
        // Both records are cleared first so a hidden slot or a failed lookup leaves OnClick with
        // nothing to show, rather than the previous drop's tip.
        itemData = null;
        equipData = null;

        // An id of 0 means no drop, so the icon is hidden.
        if (basicID == 0)
        {
            this.gameObject.SetActive(false);
            return;
        }
        int rate = 0;
        // The effect is hidden on every refresh with a nonzero id, so it is only turned back on by
        // the rank 4 check below.
        rank_eff = rank_eff_go.GetComponent<Z_ItemRankEff>();
        rank_eff_go.SetActive(false);
        //显示道具
        if (isItemData)
        {
            itemData = Z_Item_data_Control.getInstants().getItemDataByID(basicID);
            if (itemData == null)
            {
                this.gameObject.SetActive(false);
                return;
            }

            //显示道具图片
            ArrayList storeResourceList = Z_Tools.createStringListFromString(itemData.getResource());
            // Resource string gives atlas name then sprite name; both entries must be present.
            iconAward.atlas = Z_Tools.GetUIAtlasByName(storeResourceList[0].ToString());
            iconAward.spriteName = storeResourceList[1].ToString();
            rate = itemData.getRank();
            // The rank frame sprite name is stateBase plus the rank, so rank 3 uses "itemstate_3".
            iconAwardRank.spriteName = stateBase + itemData.getRank();

            // The rarity marker shows only for ranks above 1.
            ratityIcon.SetActive(itemData.getRank() > 1);

            this.gameObject.SetActive(true);
        }
        else
        {
            //显示装备
            equipData = Z_Equip_data_Control.getInstants().getEquipDataByID(basicID);
            if (equipData == null)
            {
                this.gameObject.SetActive(false);
                return;
            }
            ArrayList storeResourceList = Z_Tools.createStringListFromString(equipData.getResource());
            iconAward.atlas = Z_Tools.GetUIAtlasByName(storeResourceList[0].ToString());
            iconAward.spriteName = storeResourceList[1].ToString();
            // rate holds the rank of whichever record was found, for the rank effect check after
            // both branches.
            rate = equipData.getRank();
            iconAwardRank.spriteName = stateBase + equipData.getRank();
            ratityIcon.SetActive(equipData.getRank() > 1);

            this.gameObject.SetActive(true);
        }

        // Only rank 4 gets the extra rank effect.
        if (rate == 4)
        {
            rank_eff_go.SetActive(true);
            rank_eff.Init(basicID);
        }

    }

    /// <summary>
    /// 点击物品响应
    /// </summary>
    public void OnClick()
    {
        // At most one of the two records is set after a refresh, so only one tip can open.
        if (itemData != null)
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, itemData.getID() + string.Empty, (itemObject)null, null);
        }
        else if (equipData != null)
        {
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, equipData.getID() + string.Empty);
        }
    }
}
