/*
 * Shows a buff's icon and name, and clicking it opens a tip with the stored buff data and the
 * isHuodongbuff flag.
 */
using UnityEngine;

public class UI_Control_BuffItem : MonoBehaviour
{

    [SerializeField]
    private TUISprite sprite;
    [SerializeField]
    private UILabel label_buffname;
    public bool isHuodongbuff = false;
    private Z_State_data_info buffData;

    public void UpdateUI(int buffid, int bufflv)
    {
        Z_State_data_info buffinfo = Z_State_data_control.getInstants().GetDataByIDandLv(buffid, bufflv);
        UpdateUI(buffinfo);
    }
    public void UpdateUI(Z_State_data_info buffinfo)
    {
        buffData = buffinfo;

        // The icon sprite name is "state_" followed by getGoal.
        sprite.SetSpriteName("state_" + buffinfo.getGoal());
        label_buffname.text = (buffinfo.getStatename());

    }

    void OnClick()
    {
        Button_OpenBuffTip();
    }
    public void Button_OpenBuffTip()
    {
        // buffData is null until UpdateUI has run.
        UI_TipBuff.Show(buffData, isHuodongbuff);
    }

   

}
