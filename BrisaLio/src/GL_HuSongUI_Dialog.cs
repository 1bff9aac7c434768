/*
 * Runs the escort dialog panel. It shows the remaining attempts and the diamond balance, parses
 * the reward string for the player's current cart type into currency and item slots, and loads the
 * level for that type. Awake registers the panel with GL_HuSong_Manger and hides it; show or
 * ControlHuSongPanel open it again. A re-roll goes through ResetType, which spins the laohuji reel
 * with the buttons disabled. When the reel stops it calls RandomTask, which re-reads the type and
 * reward. m_iMaCheType, m_reward and m_itemID are shared state, rewritten on each call to
 * GetRandomData and RewardParsing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GL_HuSongUI_Dialog : MonoBehaviour
{
    private void Awake()
    {
        // Registers itself with the manager and starts inactive; with an empty data list the cost
        // label and buttons are left unset.
        GL_HuSong_Manger.GetInstance().m_huSongPanel = base.gameObject.GetComponent<GL_HuSongUI_Dialog>();
        // RewardParsing runs before SetType because GetRandomData inside it loads m_iMaCheType
        // from player info, which places the reel on the stored type.
        this.RewardParsing();
        this.laohuji.SetType(this.m_iMaCheType);
        base.gameObject.SetActive(false);
        // The list is indexed at [0] here and in Initialize; only its first entry is used for cost
        // and attempt totals.
        this.m_list = HuSong_Data_Control.getInstance().husong_Data_list;
        if (this.m_list.Count == 0)
        {
            return;
        }
        this.xiaoFeiLabel.text = this.m_list[0].getConsume_XuanShi().ToString();
        this.SetButtonState(true);
    }

    private void Start()
    {
    }

    public void show()
    {
        // ControlHuSongPanel already activates the panel and disables actor control; show adds the
        // common background and a page-entry statistic.
        this.ControlHuSongPanel();
        Const.setGameActorControl(false);
        C_CommMainbgManager.SetShow(0, true);
        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("husong"), string.Empty);
    }

    public void hide()
    {
        base.gameObject.SetActive(false);
        Const.setGameActorControl(true);
        C_CommMainbgManager.SetHide();
        // The hide delegate is passed to ClearHideActionList only when both the level manager and
        // hall manager instances exist.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(new Action(this.hide));
        }
    }

    /// <summary>
    /// With levelID {4,3,2,1}, type 3 gives 2699999; a type outside 0 to 3 throws
    /// IndexOutOfRangeException.
    /// </summary>
    private int GetGuanqiaID(int type)
    {
        // Level id from cart type: type 0 maps to 2700000 - 4.
        return 2700000 - this.levelID[type];
    }

    private void SetButtonState(bool bo)
    {
        // Index 0 of m_strBtnName is the enabled look and 1 the disabled look.
        int num = (!bo) ? 1 : 0;
        // Disabling colliders blocks every button click while the reel spins.
        foreach (Collider collider in this.buttonCollider)
        {
            collider.enabled = bo;
        }
        foreach (UISprite uisprite in this.buttonSprite)
        {
            uisprite.spriteName = this.m_strBtnName[num];
        }
        this.closeButton.SetActive(bo);
        // suijiObj[0] shows while the reel spins, suijiObj[1] while idle.
        this.suijiObj[0].SetActive(!bo);
        this.suijiObj[1].SetActive(bo);
    }

    private void Initialize()
    {
        // Remaining attempts shown as "left/total"; requires m_list to hold at least one entry.
        this.shengYuCiShuLabel.text = (this.m_list[0].getHuSong_Num() - Z_Player_Manager.getInstants().getPlayeInfo().getHusongTimes()).ToString() + "/" + this.m_list[0].getHuSong_Num().ToString();
        this.ShowXuanshi();
    }

    public void RandomTask()
    {
        // Called by the reel when it stops, to re-enable buttons and refresh the reward for the
        // new cart type.
        this.SetButtonState(true);
        this.RewardParsing();
        this.ShowXuanshi();
    }

    private void RewardParsing()
    {
        this.GetRandomData();
        // m_itemID is reset before the shape checks, so malformed reward text leaves both ids 0
        // and the click handlers do nothing, even though older icons stay on screen.
        this.m_itemID = new List<int>() { 0, 0 };
        // Reward text is "name|currency1,amount1,currency2,amount2,item1,count1,item2,count2"; any
        // other shape leaves the labels as they were.
        string[] array = this.m_reward.Split(new char[]
        {
            '|'
        });
        if (array.Length != 2)
        {
            return;
        }
        this.shangRenLabel.text = array[0];
        array = array[1].Split(new char[]
        {
            ','
        });
        if (8 > array.Length)
        {
            return;
        }
        // A "0" id leaves that slot unchanged; currency ids are 1-based indices into huoBiIcon.
        if ("0" != array[0])
        {
            // Example: currency id "2" picks huoBiIcon[1].
            this.jiangLiSprite[0].spriteName = GL_HuSong_Manger.GetInstance().huoBiIcon[int.Parse(array[0]) - 1];
            this.jiangLiLabel[0].text = array[1];
        }
        if ("0" != array[2])
        {
            this.jiangLiSprite[1].spriteName = GL_HuSong_Manger.GetInstance().huoBiIcon[int.Parse(array[2]) - 1];
            this.jiangLiLabel[1].text = array[3];
        }
        if ("0" != array[4])
        {
            int itemID = int.Parse(array[4]);
            // m_itemID holds one id per slot, 0 when that slot has no item.
            this.m_itemID[0] = itemID;
            // The resource string splits into the atlas name at [0] and the sprite name at [1].
            string[] itemResource = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(itemID));
            this.wuPinPan[0].m_ico.atlas = Z_Tools.GetUIAtlasByName(itemResource[0]);
            this.wuPinPan[0].m_ico.spriteName = itemResource[1];
            // The rank frame sprite is "itemstate_" plus the rank, e.g. rank 3 gives
            // "itemstate_3".
            this.wuPinPan[0].m_ico_lv.spriteName = "itemstate_" + Z_Tools.GetGoodsRankByID(itemID).ToString();
            this.wuPinPan[0].m_name.text = Z_Tools.GetGoodsNameByID(itemID, true);
            this.wuPinPan[0].m_num.text = array[5];
        }
        if ("0" != array[6])
        {
            int itemID = int.Parse(array[6]);
            this.m_itemID[1] = itemID;
            string[] itemResource = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(itemID));
            this.wuPinPan[1].m_ico.atlas = Z_Tools.GetUIAtlasByName(itemResource[0]);
            this.wuPinPan[1].m_ico.spriteName = itemResource[1];
            this.wuPinPan[1].m_ico_lv.spriteName = "itemstate_" + Z_Tools.GetGoodsRankByID(itemID).ToString();
            this.wuPinPan[1].m_name.text = Z_Tools.GetGoodsNameByID(itemID, true);
            this.wuPinPan[1].m_num.text = array[7];
        }
    }

    private string GetRewardParsing(string id)
    {
        string result = string.Empty;
        // Ids "1" to "4" map to fixed currency names; any other id is parsed as a goods id, and
        // int.Parse throws on non-numeric text.
        switch (id)
        {
            case "1":
                result = "金币";
                break;
            case "2":
                result = "经验";
                break;
            case "3":
                result = "真气";
                break;
            case "4":
                result = "玄石";
                break;
            default:
                result = Z_Tools.GetGoodsNameByID(int.Parse(id), true);
                break;
        }
        return result;
    }

    private void ShowXuanshi()
    {
        // The balance is read fresh from player info each time, so it reflects any spend after a
        // reset.
        int actordiamond = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
        this.XuanShiLabel.text = actordiamond.ToString();
    }

    private void OpenItemInfo(int goods_basicID)
    {
        // Ids whose value divided by 100000 is 1 open the equipment tip; all others open the item
        // tip.
        if (goods_basicID / 100000 == 1)
        {
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, goods_basicID.ToString(), null, false, true);
        }
        else
        {
            // Example: 100123 / 100000 is 1, which opens the equipment tip, while 200123 and any
            // id below 100000 open the item tip.
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(99, goods_basicID.ToString(), (itemObject)null, null);
        }
    }

    public void XuanShiEnough()
    {
        // Shows the localized shortage tip under the "notenoughxuanshi" key.
        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f, false);
    }

    public void TimeEnough()
    {
        // Shows the localized tip under the "husongcishubuzu" key.
        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("husongcishubuzu"), 0f, false);
    }

    public void ResetType()
    {
        // Buttons stay disabled until the reel's end coroutine calls RandomTask.
        this.laohuji.StartZhuan();
        this.SetButtonState(false);
        this.ShowXuanshi();
    }

    public void BeginHuSong()
    {
        // Scene ids use 2700000 and 270000 as bases minus the same cart offset.
        G_SceneManager.loadLevel(2700000 - this.levelID[this.m_iMaCheType], 270000 - this.levelID[this.m_iMaCheType], 0);
        // The manager flag is set after the level load is requested.
        GL_HuSong_Manger.GetInstance().m_bActivityLevels = true;
    }

    public void GetRandomData()
    {
        this.m_iMaCheType = Z_Player_Manager.getInstants().getPlayeInfo().getHusongType();
        // The reward string is looked up by the level id of the cart type, so it changes whenever
        // the type changes.
        this.m_reward = HuSong_Data_Control.getInstance().GetCurrentData(this.GetGuanqiaID(this.m_iMaCheType)).getHuSong_Reward();
    }

    public void ControlHuSongPanel()
    {
        base.gameObject.SetActive(true);
        Const.setGameActorControl(false);
        // Other UI is hidden before Initialize fills in the labels.
        G_GameDataCentre.hideUI();
        this.Initialize();
        // A pending spin request from the manager is consumed here once.
        if (GL_HuSong_Manger.GetInstance().m_bLhjZhuanDong)
        {
            this.ResetType();
            // Clearing the flag after ResetType keeps a later reopen from spinning again.
            GL_HuSong_Manger.GetInstance().m_bLhjZhuanDong = false;
        }
        // Parsed after ResetType, so the labels show the type as it stands now.
        this.RewardParsing();
    }

    public void ClickWuPin1()
    {
        // An id of 0 marks an empty slot, so no tip opens.
        if (null == this.m_itemID || 0 == this.m_itemID[0])
        {
            return;
        }
        this.OpenItemInfo(this.m_itemID[0]);
    }

    public void ClickWuPin2()
    {
        if (null == this.m_itemID || 0 == this.m_itemID[1])
        {
            return;
        }
        this.OpenItemInfo(this.m_itemID[1]);
    }

    public void ClickReset()
    {
        // Only sends the reset request; nothing here spins the reel or changes local state.
        NetworkManager.getInstants().resetHusong();
    }

    public void ClickBegin()
    {
        // Only sends the request; BeginHuSong is not called here.
        NetworkManager.getInstants().addHusongTimes();
    }

    public void ClickClose()
    {
        this.hide();
    }

    public UILabel shengYuCiShuLabel;

    public UILabel XuanShiLabel;

    public UILabel xiaoFeiLabel;

    public UILabel shangRenLabel;

    public List<C_LuckPan> wuPinPan;

    public List<UILabel> jiangLiLabel;

    public List<UISprite> jiangLiSprite;

    public List<GameObject> suijiObj;

    public GameObject closeButton;

    /// <summary>
    /// Public, but overwritten from HuSong_Data_Control in Awake.
    /// </summary>
    public List<HuSong_Data> m_list;

    private string m_reward;

    private List<int> m_itemID;

    private int m_iMaCheType;

    private string[] m_strName = new string[]
    {
        "z_kuang01",
        "z_kuang02"
    };

    private string[] m_strBtnName = new string[]
    {
        "new_ui_btn_bgA_01",
        "new_ui_btn_bgA_03"
    };

    public List<Collider> buttonCollider;

    public List<UISprite> buttonSprite;

    public GL_HuSongUI_LaoHuJi laohuji;

    /// <summary>
    /// Offsets indexed by cart type 0 to 3 and subtracted from the scene-id bases.
    /// </summary>
    private int[] levelID = new int[]
    {
        4,
        3,
        2,
        1
    };
}
