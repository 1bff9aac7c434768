/*
 * Refreshes the daily-activity entry icon when asked from anywhere through the static UpdateMeiRi.
 * UpdateMeiRi only sets static flags. The next Update of an instance applies them and then clears
 * isUpdate, so one request leads to one refresh. The refresh first picks the world-boss or plain
 * activity look, then may override it with a new-activity look driven by server events.
 */
using UnityEngine;

public class Z_Hall_MeiRiAdd : MonoBehaviour
{
    /// <summary>
    /// Static, so the first instance whose Update runs after UpdateMeiRi consumes the request.
    /// Other instances skip that request.
    /// </summary>
    public static bool isUpdate = false;
    public static bool isWorldBossOpen = false;

    public UISprite meiri_bg_sp;

    public UISprite huodong_sp;
    public GameObject huodong_go;
    public GameObject tanhao_go;


    public static void UpdateMeiRi(bool m_isOpen)
    {
        isUpdate = true;

        isWorldBossOpen = m_isOpen;
    }

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        if (isUpdate)
        {
            // A zero in function_other_open for the world-boss slot forces the plain look. It also
            // overwrites the static isWorldBossOpen, and that value persists until the next
            // UpdateMeiRi.
            if (Z_Player_Function.getInstants().function_other_open[(int)WWXT_GONGYINGOTHERXITONG_TYPE.E_OTHER_WORLDBOSS] == 0)
            {
                ///世界BOSS没开
                isWorldBossOpen = false;
            }

            if (isWorldBossOpen)
            {
                meiri_bg_sp.spriteName = "sp_worldboss";
                huodong_sp.spriteName = "wz_s_huodong";
                huodong_sp.transform.localScale = new Vector3(138, 41, 1);

                huodong_go.SetActive(true);
                tanhao_go.SetActive(false);
            }
            else
            {
                meiri_bg_sp.spriteName = "sp_huodong";
                huodong_go.SetActive(false);
                tanhao_go.SetActive(true);
            }


            //开启新服土豪模式
            bool isxsopen = false;

            // The three server events are checked in this order, and only the first enabled one is
            // looked at. If that one's function_other_open entry is 0, isxsopen stays false even
            // when a later event is enabled.
            if (RENLETEC_WorldManager.getInstance().getSeverEventOnOff(SEVER_EVENT_TYPE.E_TUHAOQIYE) == true)
            {
                if (Z_Player_Function.getInstants().function_other_open[(int)WWXT_GONGYINGOTHERXITONG_TYPE.E_OTHER_TUHAO] == 0)
                {
                    //土豪企业
                    isxsopen = false;
                }
                else
                {
                    isxsopen = true;
                }
            }
            else if (RENLETEC_WorldManager.getInstance().getSeverEventOnOff(SEVER_EVENT_TYPE.E_TUHAORENQIANG) == true)
            {
                if (Z_Player_Function.getInstants().function_other_open[(int)WWXT_GONGYINGOTHERXITONG_TYPE.E_OTHER_XINSHOUTUHAOKU] == 0)
                {
                    //新手土豪库
                    isxsopen = false;
                }
                else
                {
                    isxsopen = true;
                }
            }
            else if (RENLETEC_WorldManager.getInstance().getSeverEventOnOff(SEVER_EVENT_TYPE.E_RAGNANDAREN) == true)
            {
                if (Z_Player_Function.getInstants().function_other_open[(int)WWXT_GONGYINGOTHERXITONG_TYPE.E_OTHER_RANGNANDAREN] == 0)
                {
                    //壤男大人
                    isxsopen = false;
                }
                else
                {
                    isxsopen = true;
                }
            }


            //是不是显示  新活动开启
            if (isxsopen)
            {
                meiri_bg_sp.spriteName = "sp_huodong";
                huodong_sp.transform.localScale = new Vector3(138, 41, 1);
                huodong_sp.spriteName = "wz_s_xs_huodong";
                huodong_go.SetActive(true);
                tanhao_go.SetActive(false);
            }




            // Cleared last, so Update does nothing more until UpdateMeiRi is called again.
            isUpdate = false;
        }
    }
}
