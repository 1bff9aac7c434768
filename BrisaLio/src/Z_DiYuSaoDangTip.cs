/*
 * Shows a confirm/cancel dialog that summarises a multi-level run before it starts. It shows an
 * item with a total count, the highest level reached, and the other-item and diamond costs.
 * ShowTip finds the dialog by name under promptRoot or creates it, then calls show with all
 * values. show stores the callbacks, fills the item widget and texts, and moves the text block
 * depending on whether other items are needed. Each button runs its callback, if any, and then
 * hides the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 功能：地域扫荡tip
/// </summary>
public class Z_DiYuSaoDangTip : MonoBehaviour {

    public GameObject ok_btn_go;
    public GameObject cancel_btn_go;
    public Transform des_tran;
    public GameObject que_go;

    public UILabel des01_label;

    public UILabel des03_label;
    public UILabel des04_label;

    public Z_OnlyItem only_item;

    private System.Action m_okbtn;
    private System.Action m_cancelbtn;

    void Start()
    {
	
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="okbtn"></param>
    /// <param name="cancelbtn"></param>
    public void show(System.Action okbtn, System.Action cancelbtn,List<int> saodang_ceng_index,int saodang_item_total_num,int need_other_item_num,int need_diamond_num,
        int need_other_item_id,int max_ceng_id)
    {
        this.gameObject.SetActive(true);

        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;

        // Builds an item object from need_other_item_id and passes it, with
        // saodang_item_total_num, to only_item.
        itemObject item_obj = new itemObject();
        item_obj.NewItemObject(need_other_item_id);
        only_item.Init(item_obj, saodang_item_total_num, true);

        // When no other items are needed, que_go is hidden and the text block moves down to y -30.
        // Otherwise que_go is shown and the text sits at y -3.
        if (need_other_item_num <= 0)
        {
            que_go.SetActive(false);
            des_tran.transform.localPosition = new Vector3(des_tran.transform.localPosition.x,
                -30, des_tran.transform.localPosition.z);
        }
        else
        {
            que_go.SetActive(true);
            des_tran.transform.localPosition = new Vector3(des_tran.transform.localPosition.x,
                                          -3, des_tran.transform.localPosition.z);
        }


        int saodang_room_num = 1;

        int max_ceng_num = 1;
        // The level number shown comes from the first integer of the unlocked-type string for
        // max_ceng_id. The data row must exist and the string must yield at least one integer.
        // Example: if it yields 12 first, YY becomes 12.
        Fututa_OutPut_Data max_fo_data = Fututa_OutPut_Data_Control.getInstance().getFututaDataById(max_ceng_id);
        int[] unlockNums = Z_Tools.SplitStringToIntArray(max_fo_data.getUnlockedType());
        max_ceng_num = unlockNums[0];


        // XX and YY placeholders are replaced one after another. XX receives saodang_room_num,
        // which is 1 here.
        string des01_str = Z_Tools.ui_chars_get("diyusaodangtipstr01").Replace("XX", saodang_room_num.ToString());
        des01_str = des01_str.Replace("YY", max_ceng_num.ToString());
        des01_label.text = des01_str;

        // The two cost lines replace XX with the counts as given, so 0 prints as 0.
        des03_label.text = Z_Tools.ui_chars_get("diyusaodangtipstr02").Replace("XX", need_other_item_num.ToString());
        des04_label.text = Z_Tools.ui_chars_get("diyusaodangtipstr03").Replace("XX", need_diamond_num.ToString());
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        this.gameObject.SetActive(false);

    }

    private void OkBtn()
    {
        if (m_okbtn != null)
        {
            m_okbtn();
        }

        hide();
    }

    private void CancelBtn()
    {

        if (m_cancelbtn != null)
        {
            m_cancelbtn();
        }

        hide();
    }

    /// <summary>
    /// 让外部调用的
    /// </summary>
    public static void ShowTip(System.Action okbtn, System.Action cancelbtn,List<int> saodang_ceng_index, int saodang_item_total_num, 
        int need_other_item_num, int need_diamond_num, int need_other_item_id, int max_ceng_id)
    {
        Transform tip_tran;

        tip_tran = G_PanelRoot.instance.promptRoot.FindChild("DiYuSaoDangTip");
        Transform finallyPObj = null;
        if (null == finallyPObj)
        {
            finallyPObj = G_PanelRoot.instance.promptRoot;
        }


        if (tip_tran == null)
        {
            GameObject temp_go;

                temp_go =
                        Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/DiYuSaoDangTip")) as GameObject;
            

            tip_tran = temp_go.transform;
            tip_tran.name = "DiYuSaoDangTip";
            tip_tran.parent = finallyPObj;
            tip_tran.localScale = Vector3.one;
            tip_tran.localPosition = new Vector3(0, 0, -1000);
        }
        Z_DiYuSaoDangTip tip_mb = tip_tran.GetComponent<Z_DiYuSaoDangTip>();
        tip_mb.show(okbtn, cancelbtn, saodang_ceng_index, saodang_item_total_num, need_other_item_num, need_diamond_num, need_other_item_id, max_ceng_id);
    }

}
