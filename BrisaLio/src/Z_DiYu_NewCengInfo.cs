/*
 * Shows either the chest or the received items for the level that Z_DiYu_NewUIManager holds in
 * current_ceng_num. Init finds the matching levelStatus, draws the level number from digit sprites
 * and chooses a look by bounsStatus. Update pulses the alpha of the prompt sprites while their
 * parent is active. A click either offers a paid unlock through a confirm tip that calls
 * LingQuUnLock, or sends a claim request when the bag has room. UpdateGotItem lays out the bonus
 * items in a two-column grid and reuses children by name.
 */
using UnityEngine;

public class Z_DiYu_NewCengInfo : MonoBehaviour {
    public UISprite baoxiang_sp;
    public UILabel ceng_label;

    public GameObject item_table_go;
    public GameObject baoxiang_go;
    public GameObject lingqu_eff_go;
    public UISprite[] lingqu_eff_sp;//领取闪烁
    public Transform my_ceng_num_tran;
    public UISprite my_ceng_num01;
    public UISprite my_ceng_num02;

    public GameObject baoxiang_eff;//宝箱可领取放光

    private Z_DiYu_NewUIManager new_uiManager;

    /// <summary>
    /// The amount alpha changes per second in Update; with the range of 0.5 to 1, each direction of
    /// the pulse takes about one second.
    /// </summary>
    private float lingqu_eff_speed = 0.5f;
    private int ceng_num;
    private G_FuTuTaBaseData.levelStatus ls;

    private int ani_index;//动画 0:变暗 1:变白

    private int need_type;//解锁需要的货币类型
    private int need_num;
    private bool isCurrentFirstOpen;//是否是当前用户解锁的第一层奖励

    void Start () {
	
	}

    public void Init(Z_DiYu_NewUIManager new_uiManager)
    {
        this.new_uiManager = new_uiManager;

        ceng_num = new_uiManager.current_ceng_num;
         ceng_label.text = Z_Tools.ui_chars_get("diyu" + ceng_num.ToString("d2"));

        string zhandouli_str = ceng_num.ToString();
        // Two-digit numbers shift the group to x -37 and use both sprites; for example, 12 gives
        // zhandouli_1 and zhandouli_2. Numbers with three or more digits show only their first two
        // digits.
        if (ceng_num >= 10)
        {
            my_ceng_num_tran.localPosition = new Vector3(-37, my_ceng_num_tran.localPosition.y, my_ceng_num_tran.localPosition.z);
            my_ceng_num01.spriteName = "zhandouli_" + zhandouli_str.Substring(0, 1);
            my_ceng_num02.spriteName = "zhandouli_" + zhandouli_str.Substring(1, 1);
            my_ceng_num02.enabled = true;
        }
        else
        {
            my_ceng_num_tran.localPosition = new Vector3(-31, my_ceng_num_tran.localPosition.y, my_ceng_num_tran.localPosition.z);
            my_ceng_num01.spriteName = "zhandouli_" + zhandouli_str.Substring(0, 1);
            my_ceng_num02.enabled = false;
        }

        // Takes the entry at index ceng_num - 1; if the list is shorter than that, ls keeps its
        // previous value.
        var temp = G_FuTuTaBaseData.getInstants().levelStatuslist;
        for(int i = 0; i < temp.Count; i++)
        {
            if(i == ceng_num - 1)
            {
                ls = (G_FuTuTaBaseData.levelStatus)temp[i];
            } 
        } 

        // isCurrentFirstOpen stays true when this level's id is at or above getTierNum.
        isCurrentFirstOpen = true;
        if (ls.id < G_FuTuTaBaseData.getInstants().getTierNum())
        {
            isCurrentFirstOpen = false;
        }

        // These defaults come before the per-status setup: chest shown, and item table, prompt and
        // glow hidden.
        baoxiang_go.SetActive(true);
        item_table_go.SetActive(false);
        lingqu_eff_go.SetActive(false);
        baoxiang_eff.SetActive(false);

        // Status 0 shows the prompt only below getTierNum; status 1 shows the prompt without its
        // second sprite and adds the glow; status 2 shows the items instead of the chest.
        if (ls.bounsStatus == 0)
        {
            baoxiang_sp.enabled = true;
            baoxiang_sp.spriteName = "dy_baoxiang02";

            if(!isCurrentFirstOpen)
            {
                lingqu_eff_go.SetActive(true);
                ani_index = 0;
                lingqu_eff_sp[0].spriteName = "wz_dianjijihuo";
                lingqu_eff_sp[0].color = Color.white;
                lingqu_eff_sp[1].color = Color.white;
                lingqu_eff_sp[1].enabled = true;
            }
        }
        else if (ls.bounsStatus == 1)
        {

            baoxiang_sp.enabled = true;
            baoxiang_sp.spriteName = "dy_baoxiang01";

            lingqu_eff_go.SetActive(true);
            ani_index = 0;
            lingqu_eff_sp[0].spriteName = "wz_dianjilingqu";
            lingqu_eff_sp[0].color = Color.white;
            lingqu_eff_sp[1].enabled = false;

            baoxiang_eff.SetActive(true);
        }
        else if (ls.bounsStatus == 2)
        {
            UpdateGotItem();
        }
    }

    private void Update()
    {
        if(lingqu_eff_go.activeSelf)
        {
            if(ani_index == 0)
            {
                for(int i = 0; i < lingqu_eff_sp.Length; i++)
                {
                    // Moves each whole color toward alpha 0.5 at lingqu_eff_speed per second; as
                    // soon as any sprite is within about 0.01 of that value, the direction flips
                    // for all of them.
                    lingqu_eff_sp[i].color = Vector4.MoveTowards(lingqu_eff_sp[i].color, new Color(1, 1, 1, 0.5f), lingqu_eff_speed * Time.deltaTime);
                    if(lingqu_eff_sp[i].color.a <= 0.51f)
                    {
                        ani_index = 1;
                    }
                }
            }
            else if(ani_index == 1)
            {
                for (int i = 0; i < lingqu_eff_sp.Length; i++)
                {
                    lingqu_eff_sp[i].color = Vector4.MoveTowards(lingqu_eff_sp[i].color, new Color(1, 1, 1, 1f), lingqu_eff_speed * Time.deltaTime);
                    if (lingqu_eff_sp[i].color.a >= 0.99f)
                    {
                        ani_index = 0;
                    }
                }
            }
        }
    }

    public void UpdateGotItem()
    {
        item_table_go.SetActive(true);
        baoxiang_go.SetActive(false);

        // All children are hidden first, so leftover entries from an earlier, longer list stay
        // hidden.
        for(int i = 0; i < item_table_go.transform.childCount; i++)
        {
            item_table_go.transform.GetChild(i).gameObject.SetActive(false);
        }

        for(int i = 0; i < ls.bounsList.Count; i++)
        {
            itemObject item = (itemObject)ls.bounsList[i];

            // Children named di_getItem0, di_getItem1 and so on are reused, and any that are
            // missing are created from the UI/DiYu/dy_getItem prefab.
            Transform getItemTran = item_table_go.transform.FindChild("di_getItem" + i);

            if(getItemTran == null)
            {
                GameObject getItemGo = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("UI/DiYu/dy_getItem"));
                getItemTran = getItemGo.transform;
            }

            getItemTran.gameObject.SetActive(true);
            getItemTran.parent = item_table_go.transform;
            getItemTran.name = "di_getItem" + i;
            getItemTran.localScale = Vector3.one;

            // Item i goes to column i % 2 and row i / 2; for example, i = 3 gives x 138 and y
            // -140.
            float px = 46 + (i % 2) * 92;
            float py = -46 - (i / 2)* 94;
            getItemTran.localPosition = new Vector3(px,py,0);

            Z_OnlyItem onlyItem = getItemTran.GetComponent<Z_OnlyItem>();
            onlyItem.isShowNum = true;
            onlyItem.Init(item, item.num, false);
        }
    }

    public void OnClick()
    {
        if(ls != null)
        {
            // The paid unlock is offered only for status 0 on levels below getTierNum, so clicking
            // the first open level's status-0 chest does nothing.
            if (!isCurrentFirstOpen && ls.bounsStatus == 0)
            {
                need_type = ls.unlockedMoneyType;
                need_num = ls.unlockedValue;
                string moneyChar = string.Empty;
                // Money types other than 1 and 2 leave the currency text empty.
                if (need_type == 1)
                {
                    moneyChar = Z_Tools.ui_chars_get("jinbi");
                }
                else if(need_type == 2)
                {
                    moneyChar = Z_Tools.ui_chars_get("xuanshi");
                }

                string tipChar = Z_Tools.ui_chars_get("huofeixjiesuobenceng").Replace("XX", need_num + moneyChar);
                string cancelChar = Z_Tools.ui_chars_get("jianglijiesuo");
         
                Z_BaseTip01.ShowBaseTip01(LingQuUnLock, null, tipChar, cancelChar); 
            }
            else if(ls.bounsStatus == 1)//领取
            {
                // Checks bag space for the whole bonus list before any request is sent.
                bool isEnoug = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(ls.bounsList, Z_Player_Manager.getInstants());
                if (isEnoug)
                {
                    NetworkManager.getInstants().getFututaBouns(ls.id);
                }
                else//背包不足
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
                }
            }
        }
    }

    private void LingQuUnLock()
    {
        // Uses need_type and need_num stored by OnClick, so OnClick must have run first; the
        // unlock request uses new_uiManager.current_ls.id rather than this entry's ls.
        bool canEnough = Z_Player_Manager.getInstants().getPlayeInfo().IsEnoughMoney(need_type, need_num);
        if (canEnough)
        {
            NetworkManager.getInstants().unlockFututaBouns(new_uiManager.current_ls.id);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0, false);
            G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,null,false);
        }
    }
}
