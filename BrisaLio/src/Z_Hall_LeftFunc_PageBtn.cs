/*
 * Shows a feature button with a numeric badge and, on click, opens the hall feature chosen by page
 * and page_index. Init must run before any click: on its first call it caches the child sprites
 * and stores the parent Z_Hall_LeftFunc. A count of zero or less greys the button and hides the
 * badge. One to nine uses a single digit sprite, and ten or more uses separate tens and ones
 * sprites. A click only acts when the count is positive, and it ends by calling Init on the stored
 * parent.
 */
using UnityEngine;

public class Z_Hall_LeftFunc_PageBtn : MonoBehaviour
{
    private Transform myTransform;
    UISprite bg;
    public UISprite icon;
    Transform num_tran;
    UISprite num_one_sp;
    UISprite num_ten_one_sp;
    UISprite num_ten_ten_sp;



    public int current_num;  //当前数值

    public int page;
    public int page_index;

    /// <summary>
    /// When true, Init swaps the icon sprite for OutBtn_icon and a click hides this button's own
    /// GameObject.
    /// </summary>
    bool isOutBtn = false;

    Z_Hall_LeftFunc left_func;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Safe to call repeatedly: child lookups happen only once, but the colours, badge and icon are
    /// reapplied on every call.
    /// </summary>
    public void Init(Z_Hall_LeftFunc m_left_func, int num, int m_page, int m_page_index,bool m_isOutBtn=false,string OutBtn_icon="")
    {
        left_func = m_left_func;
        current_num = num;
        page = m_page;
        page_index = m_page_index;
        isOutBtn = m_isOutBtn;

        // myTransform doubles as the "already cached" marker, so the FindChild lookups run only on
        // the first Init.
        if (myTransform == null)
        {
            myTransform = transform;
            bg = myTransform.FindChild("Background").GetComponent<UISprite>();
            icon = myTransform.FindChild("jiantou").GetComponent<UISprite>();
            num_tran = myTransform.FindChild("num");
            num_one_sp = num_tran.FindChild("num_one").GetComponent<UISprite>();
            num_ten_one_sp = num_tran.FindChild("num_ten/num_ten_one").GetComponent<UISprite>();
            num_ten_ten_sp = num_tran.FindChild("num_ten/num_ten_ten").GetComponent<UISprite>();

        }

        if (isOutBtn)
        {
            icon.spriteName=OutBtn_icon;
        }

        if (current_num <= 0)
        {
            num_tran.gameObject.SetActive(false);

            bg.color = Color.gray;
            icon.color = Color.gray;
        }
        else
        {
            num_tran.gameObject.SetActive(true);

            bg.color = Color.white;
            icon.color = Color.white;

            if (current_num < 10)
            {
                num_one_sp.enabled = true;
                num_one_sp.spriteName = "lv_" + current_num;

                num_ten_one_sp.enabled = false;
                num_ten_ten_sp.enabled = false;
            }
            else
            {
                num_one_sp.enabled = false;
                num_ten_one_sp.enabled = true;
                num_ten_ten_sp.enabled = true;

                // Two-digit counts are split by character: 37 gives tens sprite "lv_3" and ones
                // sprite "lv_7". Only the first two characters are read.
                string str = current_num.ToString();
                num_ten_one_sp.spriteName = "lv_" + str.Substring(1, 1);
                num_ten_ten_sp.spriteName = "lv_" + str.Substring(0, 1);
            }
        }

    }

    

    void OnClick()
    {
        if (current_num > 0)
        {
            // The action is chosen by page, then page_index. Only page 1 indexes 0, 2 and 3 call
            // anything here.
            if (page == 1)
            {
                if (page_index == 0)//野蛮掉落
                {
                    C_WildRageManager.ShowWildRage(BattleZoneManager.getInstants().PlayerGetdropEquipList);
                    // The list is emptied right after ShowWildRage receives it, so a later click
                    // passes only drops gathered since then.
                    BattleZoneManager.getInstants().PlayerGetdropEquipList.Clear();
                }
                else if (page_index == 1)//豪礼领取
                {
                }
                else if (page_index == 2)//邮件
                {
                    Z_Hall_MonoManager.Instance.ShowMail();
                }
                else if (page_index == 3)//添加好友
                {
                    Z_Hall_MonoManager.Instance.ShowAddFriendBtn();
                }
            }
            else if (page == 2)
            {
                if (page_index == 0)//免费礼包
                {
                }
                else if (page_index == 1)//今日充值
                {
                }
                else if (page_index == 2)//投资
                {
                }
                else if (page_index == 3)//今日消费
                {
                }
            }


            ////代表从外面的按钮
            ////现将外面的按钮隐藏  需要后再关闭  特此说明
            if (isOutBtn)
            {
                myTransform.gameObject.SetActive(false);
            }


            // left_func comes from Init, so Init must have been called before a click with a
            // positive count.
            left_func.Init();
        }
    }

}
