/*
 * Gift pack window gated by level. show blocks actor control and finds the first pack the player
 * holds among basic ids 220012 to 220016. Init reads that pack's effect to find its bag entry and
 * lays the bag's items out in the slots. The pack level is drawn as two digit sprites and decides
 * whether the claim button is active. Claiming sends a use-item request for one pack and closes
 * the window; hide gives actor control back.
 */
using System;
using System.Collections;
using UnityEngine;

public class Z_XinShouLiBao_UIManager : MonoBehaviour
{
    public Z_OnlyItem[] items;//0-4是武器  5服装 6 饰物

    public UISprite title_num_01_sp;
    public UISprite title_num_02_sp;
    public UISprite lingqu_btn_wz_sp;
    public UISprite lingqu_btn_bg_sp;
    itemObject xinshoulibao_io;
    int libao_lv;
    int isCanLingQu;

	// Use this for initialization
	void Start () {
	
	}
    public void show()
    {
        gameObject.SetActive(true);
        Const.setGameActorControl(false);
        xinshoulibao_io = null;
        // Ids 220012 to 220016 are tried in order and the first one owned wins. If none is owned,
        // xinshoulibao_io stays null and Init only clears isCanLingQu.
        for (int i = 0; i < 5; i++)
        {
            int id = 220012 + i;
            xinshoulibao_io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(id);
            if (xinshoulibao_io != null)
                break;
        }
        Init();
    }

    public void Init()
    {
        isCanLingQu = 0;
        if (xinshoulibao_io!=null)
        {
            Z_Item_data curr_item_data= xinshoulibao_io.Data as Z_Item_data;
            // The effect splits into integers, and the second one is the bag id, so it needs at
            // least two values.
            int[] temp_int = Z_Tools.SplitStringToIntArray(curr_item_data.getEffect());
            int SBaseN = temp_int[1];

            Bag_Data mb_data = Bag_Data_Control.getInstance().getDataByID(SBaseN);
            ArrayList items_basic_list = mb_data.getItemStrList();

            //隐藏
            for (int i = 0; i < items.Length; i++) {
                // Every slot starts hidden; only the filled ones are shown again below.
                items[i].gameObject.SetActive(false);
            }

            // k counts filled slots apart from i, so skipped entries leave no gaps. items needs at
            // least as many slots as there are entries not starting with "0".
            int k = 0;
            for (int i = 0; i < items_basic_list.Count; i++) {
                string item_data = (string)items_basic_list [i];
                if (item_data.StartsWith ("0") != true) {
                    int[] info = Z_Tools.SplitStringToIntArray (item_data);
                    int package = 0;
                    int basicid = 0;

                    // Positions 5 and 7 hold only a basic id, with package 1 and 2. Position 6
                    // uses package 0 and basic id 0. Any other position holds package then basic
                    // id, so info {3, 1001} gives package 3 and basic id 1001.
                    if(i == 5)
                    {
                        package = 1;
                        basicid = info[0];
                    }
                    else if(i == 6)
                    {
                        package = 0;
                    }
                    else if(i == 7)
                    {
                        package = 2;
                        basicid = info[0];
                    }
                    else
                    {
                        package = info[0];
                        basicid = info[1];
                    }
                    // Each slot gets a new itemObject built from the package value; the slot's
                    // Init gets the basic id.
                    itemObject io = new itemObject ();                    
                    io.NewItemObject(package);
                    items [k].isNeedName = false;
                    items[k].Init (io, basicid);
                    items [k].gameObject.SetActive (true);
                    k = k + 1;
                }
            }
            
            libao_lv = curr_item_data.getLevel();
            // Two-digit formatting lets each digit pick a sprite: level 5 gives "05", drawn as
            // zhandouli_0 and zhandouli_5. A level of 100 or more gives three digits, and only the
            // first two are drawn.
            String lv_str = libao_lv.ToString("d2");
            title_num_01_sp.spriteName = "zhandouli_" + lv_str.Substring(0, 1);
            title_num_02_sp.spriteName = "zhandouli_" + lv_str.Substring(1, 1);
            // isCanLingQu is an int flag: 1 when the actor level reaches the pack level, otherwise
            // 0 with the button grayed.
            if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= libao_lv)
            {
                lingqu_btn_wz_sp.color = Color.white;
                lingqu_btn_bg_sp.color = Color.white;
                isCanLingQu = 1;
            }
            else
            {
                isCanLingQu = 0;
                lingqu_btn_wz_sp.color = Color.gray;
                lingqu_btn_bg_sp.color = Color.gray;

            }
        }

    }

    /// <summary>
    /// Hide window maybe not destroy window
    /// </summary>
    public void hide()
    {
        gameObject.SetActive(false);
        Const.setGameActorControl(true); 
        if ( null!= G_LevelManager.instance && null!= Z_Hall_MonoManager.Instance){
            // A new delegate for this.hide compares equal to any earlier delegate with the same
            // target and method. The hall list is touched only when both G_LevelManager and
            // Z_Hall_MonoManager exist.
            Z_Hall_MonoManager.Instance.ClearHideActionList(new System.Action(this.hide));
        }
    }

    //领取物品
    public void LingQuBtn()
    {
        // Claims only when Init found the level high enough. The window hides right after the
        // request is sent, without waiting for a reply.
        if (isCanLingQu == 1)
        {
            NetworkManager.getInstants().updataUseItemInfo(xinshoulibao_io.propID, 1);
            C_WaiteControl.ShowDialog();            
            this.hide();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjibuzuwufalingqu"), 0.0f, false);
        }
    }
}
