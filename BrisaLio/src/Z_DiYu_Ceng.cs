/*
 * One selectable entry in a list of levels owned by Z_DiYu_UIManager. Init stores the manager and
 * a levelStatus. UpdateInfo then sets the label, background and chest sprite by comparing the
 * level id with G_FuTuTaBaseData's getTierNum. A click goes to the manager's SelectCeng, and
 * Select toggles the highlight and, when the entry is selected, passes it to the manager's
 * UpdateRightInfo.
 */
using LitJson;
using UnityEngine;

public class Z_DiYu_Ceng : MonoBehaviour {
    
    public UISprite bg_sp;
    public UILabel label;
    public UISprite baoxiang_sp;
    public UISprite select_sp;
    public UISprite task_sp;

    private Z_DiYu_UIManager diyu_manager;
    public G_FuTuTaBaseData.levelStatus ls; 
    public bool isOpenFirst;//是否第一个难度开启
    public bool isOpen;//是否解锁
    public bool isSelect;//是否选中

    private void Start () {
	
	}

    public void Init(Z_DiYu_UIManager diyu_manager, G_FuTuTaBaseData.levelStatus ls)
    {
        this.diyu_manager = diyu_manager;
        this.ls = ls;
        this.isSelect = false;
        // The task marker is hidden here because UpdateInfo can only turn it on, never off.
        this.task_sp.gameObject.SetActive(false);
        UpdateInfo();
    }

    public void Select(bool isS, bool isMoveBar = false)
    {
        this.select_sp.enabled = isS;
        this.isSelect = isS;

        if (isSelect)
        {
            diyu_manager.UpdateRightInfo(this, isMoveBar);
        }
    }

    //更新信息
    public void UpdateInfo()
    {
        if (diyu_manager.task_cenglist.Contains(ls.id))
        {
            task_sp.gameObject.SetActive(true);
        }

        // Ids up to 18 put the number into a template in place of X, and 19 and 20 have their own
        // texts; any id above 20 leaves the label text as it was.
        if (ls.id <= 18)
        {
            label.text = Z_Tools.ui_chars_get("dixxceng").Replace("X", ls.id + "");
        }
        else if (ls.id == 19)
        {
            label.text = Z_Tools.ui_chars_get("mingwangyu");
        }
        else if (ls.id == 20)
        {
            label.text = Z_Tools.ui_chars_get("wujianyu");
        }
        

        // An id at or below getTierNum counts as open. For example, with getTierNum 5, ids 1 to 5
        // are open and only id 5 is isOpenFirst.
        if (ls.id <= G_FuTuTaBaseData.getInstants().getTierNum())
        {
            isOpen = true;

            //是否是第一个开启的 
            if (ls.id == G_FuTuTaBaseData.getInstants().getTierNum())
            {
                isOpenFirst = true;
            }
            else
            {
                isOpenFirst = false;
            }

            bg_sp.spriteName = "diyu_func_btn01";
            label.color = Color.white;
            label.enabled = true;
            baoxiang_sp.enabled = false;
            // bounsStatus 0 and 1 each show a different chest sprite; 2 leaves the chest hidden
            // from the line above.
            if (ls.bounsStatus == 0)
            {
                baoxiang_sp.enabled = true;
                baoxiang_sp.spriteName = "diyu_baoxiang01";
            }
            else if (ls.bounsStatus == 1)
            {
                baoxiang_sp.enabled = true;
                baoxiang_sp.spriteName = "diyu_baoxiang02";
            }
            else if (ls.bounsStatus == 2)
            { 

            }
        }
        else
        {
            isOpen = false;

            bg_sp.spriteName = "diyu_func_btn02";
            label.enabled = true;
            label.color = Color.gray;
            baoxiang_sp.enabled = false;
        }

        // Refreshes the manager's side info when this entry is selected, without moving the bar.
        if (isSelect)
        {
            diyu_manager.UpdateRightInfo(this, false);
        } 
    }

    private void OnClick()
    {
        diyu_manager.SelectCeng(this); 
    }
     
}
