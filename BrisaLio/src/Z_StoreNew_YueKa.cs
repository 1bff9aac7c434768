/*
 * Drives a store panel for the yueka item, whose state is chosen by m_shengyuday from
 * C_LiBaoDataManager. Zero shows the buy button and price; any other value shows the daily claim
 * button and the first-get button. Update polls static flags, hiding the wait dialog after a claim
 * reply and redrawing when the claim succeeded or when isUpdateYueKa is set. The store row is
 * looked up once by channel and cached. lingqu, fanhuan and goumai each send their request only
 * when the current state allows it.
 */
using UnityEngine;

public class Z_StoreNew_YueKa : MonoBehaviour
{
    public GameObject m_goumaibtn;
    public GameObject buy_num_go;
    
    public GameObject m_lingqubtn;
    public GameObject m_fanhuanbtn;
    public UISprite   m_ling_label;
    public UISprite   m_ling_bg;
    public UISprite   m_fanhuan_label;
    public UISprite   m_fanhuan_bg;
    

    public  UILabel m_sheng_label;
    public  UILabel m_meiri_label;
    public UILabel buy_num_label;

    private int cost_price;

    private bool isCanBuy;
    private bool isCanGetFirst;

    private DemonStore_Data yueka_data;
    /// <summary>
    /// Replaced by the first channel match on the first getYuekaData call.
    /// </summary>
    int yueka_diamondstore_id = 107;

    /// <summary>
    /// Static, so any script can request a refresh; Update consumes it on the next frame while this
    /// object is active.
    /// </summary>
    public static bool isUpdateYueKa = false;
    
    void Start()
    {
        
    }

    void Update()
    {

        // The reply flags, together with those of C_ZhenwuInfo, are cleared before the result is
        // read. On success, slot 4 is marked as no longer claimable and the panel is redrawn.
        if (C_LiBaomonomanager.g_reciveling)
        {
            C_WaiteControl.HideDialog();
            
            C_LiBaomonomanager.g_reciveling = false;
            C_ZhenwuInfo.g_result = false;
            C_ZhenwuInfo.g_reciveling = false;
            if (C_LiBaomonomanager.g_result)
            {
                C_LiBaoDataManager.getInstants().m_canling[4] = false;
                show();
            }
        }

        if (isUpdateYueKa)
        {
            show();
            isUpdateYueKa = false;
        }
    }
    public DemonStore_Data getYuekaData() {
        // The first ID that GetIDListByChannel returns for the player's channel and "yueka"
        // selects the DemonStore row, which is reused on every later call.
        if (yueka_data == null) {
            string channelID = PlayerDevID.getInstants().channelID;
            System.Collections.ArrayList all_yueka_data_li = DemonStore_Data_Control.getInstance().GetIDListByChannel(channelID, "yueka");
            yueka_diamondstore_id = (int)all_yueka_data_li[0];
            yueka_data = DemonStore_Data_Control.getInstance().GetDataByID(yueka_diamondstore_id);
        }
        return yueka_data;
    }
    public void show()
    {
        gameObject.SetActive(true);

        if (C_LiBaoDataManager.getInstants().m_shengyuday == 0)//开通 购买状态
        {
            cost_price = (int)getYuekaData().getPrice();
            buy_num_label.text = cost_price.ToString();
            
            isCanBuy = true;
            m_lingqubtn.SetActive(false);
            m_fanhuanbtn.SetActive(false);
            m_goumaibtn.SetActive(true);
            buy_num_go.SetActive(true);
        }
        else //领取 返还
        {
            if (C_LiBaoDataManager.getInstants().isYuekaFirstGet == 0)
            {
                isCanGetFirst = true;
                m_fanhuan_label.spriteName = "wz_lingqu";
                m_fanhuan_label.transform.localScale = new Vector3(56, 24, 1);
                // Swaps the background between two sprite names by replacing every 3 in the
                // current name with 1, so the change only shows if the name contains that digit.
                m_fanhuan_bg.spriteName = m_fanhuan_bg.spriteName.Replace("3", "1");

            }
            else
            {
                isCanGetFirst = false;
                m_fanhuan_label.spriteName = "wz_yilingqu";
                m_fanhuan_label.transform.localScale = new Vector3(70, 24, 1);
                m_fanhuan_bg.spriteName = m_fanhuan_bg.spriteName.Replace("1", "3");
            }

            m_lingqubtn.SetActive(true);
            m_fanhuanbtn.SetActive(true);
            m_goumaibtn.SetActive(false);
            buy_num_go.SetActive(false);

            if (C_LiBaoDataManager.getInstants().m_canling[4])//可领取
            {
                m_ling_label.spriteName = "wz_lingqu";
                m_ling_label.transform.localScale = new Vector3(56, 24, 1);
                m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");

            }
            else //不可领取
            {
                m_ling_label.spriteName = "wz_yilingqu";
                m_ling_label.transform.localScale = new Vector3(70, 24, 1);
                m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
            }

        }


        int sheng_day = C_LiBaoDataManager.getInstants().m_shengyuday;
        // Displayed days drop by one once today's claim has been taken; for example, 10 remaining
        // with slot 4 not claimable shows 9.
        if (sheng_day > 0 && C_LiBaoDataManager.getInstants().m_canling[4] == false)
        {
            sheng_day--;
        }

        string sheng_day_str = Z_Tools.ui_chars_get("shengyuxxxtian").Replace("[XXX]", sheng_day.ToString());
        m_sheng_label.text = sheng_day_str;

        System.Collections.Generic.List<int> ids = C_LiBaoDataManager.getInstants().m_itemids[4];
        System.Collections.Generic.List<int> nums = C_LiBaoDataManager.getInstants().m_itemnums[4];

        // The daily amount text uses the first count in slot 4 of m_itemnums.
        m_meiri_label.text = Z_Tools.ui_chars_get("meirilingquxxxxuanshi").Replace("[XXX]", nums[0].ToString());

        LingJiangData lingJiangDataByID = LingJiangDataControl.getInstance().getLingJiangDataByID(LingJiangDataControl.getInstance().getYueKaID());

        int[] all = Z_Tools.SplitStringToIntArray(lingJiangDataByID.getItem2());
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends the claim only while slot 4 is claimable, and shows the wait dialog that Update hides
    /// when the reply flag arrives.
    /// </summary>
    public void lingqu()
    {
        if (C_LiBaoDataManager.getInstants().m_canling[4])
        {
            NetworkManager.getInstants().linglibao(5);
            C_WaiteControl.ShowDialog();
        }
    }

    /// <summary>
    /// Acts only when the last show found the first-get state still unclaimed.
    /// </summary>
    public void fanhuan()
    {
        if (isCanGetFirst)
        {
            NetworkManager.getInstants().updataBuyYueKa("YuekaFirstGet", LingJiangDataControl.getInstance().getYueKaID());
        }
    }

    /// <summary>
    /// Starts the store purchase with the cached row's ID, and only in the buy state.
    /// </summary>
    public void goumai()
    {
        
        if (C_LiBaoDataManager.getInstants().m_shengyuday == 0)
        {
            LocalApi.buyIapFromStore(getYuekaData().getID());
        }
    }

    /// <summary>
    /// Badge count is 1 while slot 4 is claimable and 0 otherwise.
    /// </summary>
    public static int getYuekaTipNum()
    {
        int num = 0;

        if (C_LiBaoDataManager.getInstants().m_canling[4])
        {
            num++;
        }
       

        return num;
    }
}
