/*
 * Shows one ranked award row: up to five award icons and a claim button. Start sets the vertical
 * bounds from the screen's height-to-width ratio, and those bounds are passed to each icon.
 * refreshInfo drops equipment meant for other professions, creates the five icon slots once, fills
 * the first awardCount of them and styles the button from getState. A click sends the stored index
 * to G_EvertDayAwardManager, and only in the CanGet state. getHandler then locks the button, flies
 * the icons and lists the awards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class G_ActivityAwardManager : MonoBehaviour
{
    /// <summary>
    /// Icon slot x is -78 + i * 60, giving -78, -18, 42, 102 and 162 for the five slots.
    /// </summary>
    private float firstPosX = -78;
    private float increment = 60;
    private float posY;
    private float posZ;
    public GameObject itemAwardPrefab;
    public UILabel ranking;
    public UISprite getBtnBg;
    public UILabel getBtnLabel;
    public UISprite getBtnWz_sp;
    public UIDragPanelContents dargPanelContents;
    public GameObject getBtn_go;
    int index;
    int getState;
    G_ItemAwardManager[] itemAwardList;
    int awardCount;

    Color32 btnEnabelColor = new Color32(255, 255, 255, 255);
    Color32 btnDisabelColor = new Color32(128, 128, 128, 255);
    Color32 btnLabelEnabelColor = new Color32(255, 201, 29, 255);

    /// <summary>
    /// Bounds set in Start and passed to every icon refresh.
    /// </summary>
    private float maxY = 0;
    private float minY = 0;

    private float maxYFor16bi9 = 120f;
    private float minYFor16bi9 = -158f;

    void Start()
    {
        // Integer ratio of height to width times 100. E.g. 1280x800 gives 62 and scales the bounds
        // by 0.9 (108 and -142.2); 1920x1080 gives 56 and keeps 120 and -158.
        int w2hp = (Screen.height * 100 / Screen.width);
        if (w2hp > 70 && w2hp <= 75)
        {
            maxY = maxYFor16bi9 * 0.8f;
            minY = minYFor16bi9 * 0.8f;
        }
        else if (w2hp > 58 && w2hp <= 66)
        {
            maxY = maxYFor16bi9 * 0.9f;
            minY = minYFor16bi9 * 0.9f;
        }
        else
        {
            maxY = maxYFor16bi9;
            minY = minYFor16bi9;
        }
    }

    public void refreshInfo(Activity_Data activity_data,string rankStr, int index, int getState, string awardStr, UIDraggablePanel dragPanel)
    {
        this.index = index;
        this.getState = getState;
        dargPanelContents.draggablePanel = dragPanel;
        List<string> awardStrArr = getAwardList(awardStr);
        this.awardCount = awardStrArr.Count;
        // Kind 1 shows the claim button and kind 2 hides it; other kinds leave it as it was.
        switch (activity_data.getActivitkind())
        {
            case 1:
                getBtn_go.SetActive(true);
                break;
            case 2:
                getBtn_go.SetActive(false);
                break;
        }
        int maxAwardNum = 5;
        // Slots are built only on the first call and reused later. A later call updates dragPanel
        // on the row's own contents, not on the slots' UIDragPanelContents.
        if (itemAwardList == null)
        {
            itemAwardList = new G_ItemAwardManager[maxAwardNum];
            for (int i = 0; i < maxAwardNum; i++)
            {
                GameObject itemAward = UnityEngine.Object.Instantiate(itemAwardPrefab) as GameObject;
                itemAward.transform.parent = this.gameObject.transform;
                itemAward.transform.localScale = Vector3.one;
                itemAward.transform.localPosition = new Vector3(firstPosX + i * increment, posY, posZ);
                UIDragPanelContents content = itemAward.AddComponent<UIDragPanelContents>();
                content.draggablePanel = dragPanel;
                // A centred 50x50 collider lets a drag that starts on an icon scroll the panel.
                BoxCollider boxCollider = itemAward.GetComponent<BoxCollider>();
                boxCollider.center = Vector3.zero;
                boxCollider.size = new Vector3(50, 50, 0);
                itemAwardList[i] = itemAward.GetComponent<G_ItemAwardManager>();
            }
        }
        for (int i = 0; i < this.awardCount; i++)
        {
            // Each award entry is "id;count".
            string[] awardStrArray = awardStrArr[i].Split(new char[] { ';' });
            this.itemAwardList[i].refresh(awardStrArray[0], int.Parse(awardStrArray[1]), false, getState, true, true, minY, maxY, G_ItemAwardManager.ItemType.normal, null);
            this.itemAwardList[i].gameObject.SetActive(true);
        }
        // Slots beyond the filtered award count are hidden.
        for (int i = awardCount; i < maxAwardNum; i++)
        {
            this.itemAwardList[i].gameObject.SetActive(false);
        }
        // Only CanGet gets the enabled style. HaveGet is checked separately for the sprite and
        // text, so any other state shows a disabled button labelled "lingqu".
        if (getState == (int)Activity_Data.GetState.CanGet)
        {
            getBtnBg.spriteName = "new_ui_btn_bgA_01";
            getBtnLabel.color = Color.white;
            getBtnLabel.effectColor = btnLabelEnabelColor;
        }
        else
        {
            getBtnBg.spriteName = "new_ui_btn_bgA_03";
            getBtnLabel.color = btnDisabelColor;
            getBtnLabel.effectColor = btnDisabelColor;
        }
        if (getState == (int)Activity_Data.GetState.HaveGet)
        {
            getBtnWz_sp.spriteName = "wz_yilingqu";
            getBtnWz_sp.transform.localScale = new Vector3(80f, 28f, 1);
            getBtnLabel.text = Z_Tools.ui_chars_get("yiling");
        }
        else
        {
            getBtnWz_sp.spriteName = "wz_lingqu";
            getBtnWz_sp.transform.localScale = new Vector3(60f, 28f, 1);
            getBtnLabel.text = Z_Tools.ui_chars_get("lingqu");
        }
        ranking.text = rankStr;
    }
    /// <summary>
    /// Splits the award string on ':' into entries. Equipment (item type 1) is kept only when its
    /// profession is 0 or matches the player's; every other type is kept. The returned count
    /// becomes awardCount, so dropped equipment also loses its icon slot.
    /// </summary>
    public List<string> getAwardList(string awardStr)
    {
        List<string> awardArray = new List<string>();
        string[] awardStrArr = awardStr.Split(new char[] { ':' });
        for (int i = 0; i < awardStrArr.Length; i++)
        {
            int[] thisAwardArr = Z_Tools.SplitStringToIntArray(awardStrArr[i]);
            int itemID = thisAwardArr[0];
            int itemType = Player_ItemInfo.getItemType(itemID);
            if (itemType == 1)
            {
                int actorProfession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
                Z_Equip_data equipData = Z_Equip_data_Control.getInstants().getEquipDataByID(itemID);
                if (equipData.getProfession() == actorProfession || equipData.getProfession() == 0)
                {
                    awardArray.Add(awardStrArr[i]);
                }
            }
            else
            {
                awardArray.Add(awardStrArr[i]);
            }
        }
        return awardArray;
    }
    /// <summary>
    /// Called after a successful claim (G_ActivityPanelManager.getResponse returns on a failed
    /// one). It locks the button, flies each shown icon to the bag and lists the awards in a tip.
    /// </summary>
    public void getHandler(bool result)
    {
        getBtnBg.spriteName = "new_ui_btn_bgA_03";
        getBtnLabel.color = btnDisabelColor;
        getBtnLabel.effectColor = btnDisabelColor;
        getBtnLabel.text = Z_Tools.ui_chars_get("yiling");
        getBtnWz_sp.spriteName = "wz_yilingqu";
        getBtnWz_sp.transform.localScale = new Vector3(80f, 28f, 1);
        string awardStr = string.Empty;
        for (int i = 0; i < awardCount; i++)
        {
            G_ItemAwardManager itemAward = itemAwardList[i];
            awardStr += Const.item_rank_colors[itemAward.getRank()] + itemAward.getName() + "[-]x" + itemAward.getNum() + "\n";
            G_IconFlyToManager.instance.fly(itemAward.getRank(), itemAward.iconAward.atlas, itemAward.iconAward.spriteName, itemAward.transform.position);
            itemAward.getHandler();
        }
        // After this, OnGetBtnClick no longer sends a claim for this row.
        getState = (int)Activity_Data.GetState.HaveGet;
        Z_Tip_Manager.getInstants().StartTipLabel(awardStr, 0, false);
    }

    public void OnGetBtnClick()
    {
        if (getState == (int)Activity_Data.GetState.CanGet)
        {
            G_EvertDayAwardManager.getInstance().getActivity(index);
        }
    }
}
