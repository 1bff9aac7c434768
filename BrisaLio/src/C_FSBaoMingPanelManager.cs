/*
 * Runs the sign-up panel of the ranking event. show fills the two headline labels from the
 * player's event round count and calls refreshstate. refreshstate decides whether the event is
 * running and redraws every sign-up row, highlighting the row that matches the player's arena
 * type. It also shows a 3D model of the first entry in the city's ranking list under player_tran.
 * One model per profession is cached in a field and reused on later opens. The sign-up button
 * sends a request and shows the waiting dialog until a reply arrives.
 */
using UnityEngine;
/// <summary>
/// 显示封神榜上了报名面板显示报名列表
/// </summary>
public class C_FSBaoMingPanelManager : MonoBehaviour {

    //标签
    public UILabel m_leftlabel;
    public UILabel m_rightlabel;
    public C_BaoMingPack[] m_baomings;
    
    /// <summary>
    /// Parent for the ranked player's model. show hides it when there is no ranked player to
    /// display.
    /// </summary>
    public Transform player_tran;
    public Transform player_camera;
    //创建其他玩家的模型相关 
    private GameObject ck_model;
    private GameObject xss_model;
    private GameObject mx_model;
    private GameObject wd_model;
    private Z_OtherRole_Controller otherRole_controller;

    /// <summary>
    /// 打开界面首先刷新封神战的数据
    /// </summary>
    public void show()
    {
        gameObject.SetActive(true);
        // The left label puts the current round count in place of "[XXX]".
        string leftstr = Z_Tools.ui_chars_get("fengshengzhizhandixxxqiang");
        string rightstr;
        leftstr = leftstr.Replace("[XXX]", Z_Tools.NumGetStr(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_fengshengjieshu));
        m_leftlabel.text = leftstr;

        // The right label refers to the previous round (count minus one). On round 1 there is no
        // previous round, so a different text is used instead.
        rightstr = Z_Tools.ui_chars_get("fengshengzhizhansiqiang");
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_fengshengjieshu == 1)
        {
            rightstr = Z_Tools.ui_chars_get("paihangbangzanwu");
        }
        else
        {
            rightstr = rightstr.Replace("[XXX]", Z_Tools.NumGetStr(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_fengshengjieshu - 1));
        }
        m_rightlabel.text = rightstr;
        refreshstate();
        //查看一下当前是不是有数据当前是显示封神第一人的数据  这样 
        Z_Player_Manager m_other_player=null;
        // Uses the first entry of the city's ranking list, if one exists. With no city manager, no
        // list, an empty list or a null first entry, the model area is hidden.
        if (G_CityManager.getInstance() != null && G_CityManager.getInstance().fengsheng_paihang_show_info != null && G_CityManager.getInstance().fengsheng_paihang_show_info.Length > 0)
        {
            C_Player_showInfo info = G_CityManager.getInstance().fengsheng_paihang_show_info[0];
            if (info != null)
            {
                m_other_player = info.getPlayerManager();//:有玩家信息
            }
        }

        if (m_other_player != null)
        {
            player_tran.gameObject.SetActive(true);
            CreatOtherPlayer(m_other_player);
        }
        else
        {
            player_tran.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void refreshstate()
    {
        bool isjinxing = false;
        // A start time above 0, or exactly -1, counts as not running. Zero or any other negative
        // value marks the event as running.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0 || Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime == -1)
        {
            //未开始  可能当前处于空闲 时返回的数值等于-1
        }
        else
        {
            isjinxing = true;
        }

        for (int i = 0; i < m_baomings.Length; i++)
        {

            // Each row gets its own index and the player's arena type as the selected index. So
            // only the row whose position equals the arena type is highlighted.
            m_baomings[i].show(i, Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype,isjinxing);
        }

    }
	
    public void baoming()
    {

        // Sends the sign-up request and opens the waiting dialog. Closing that dialog is left to
        // whatever handles the reply.
        ChatManager.getInstance().newplayerarena(65552);
        C_WaiteControl.ShowDialog();
    }


    /// <summary>
    /// 创建头部玩家模型
    /// </summary>
    public void CreatOtherPlayer(Z_Player_Manager m_other_player)
    {
        GameObject cur_model = null;
        if (m_other_player != null)
        {
            // Profession 1 to 4 each map to one prefab. Any other value leaves cur_model null, and
            // nothing is shown or changed.
            switch (m_other_player.getPlayeInfo().getProfession())
            {
                case 2://玩家职业  星术士
                    {
                        if (xss_model == null)
                        {
                            xss_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
                        }
                        cur_model = xss_model;
                        cur_model.transform.name = "other_xss_model323505";
                    }
                    break;
                case 1://玩家职业 斥候
                    {
                        if (ck_model == null)
                        {
                            ck_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
                        }
                        cur_model = ck_model;
                        cur_model.transform.name = "other_ck_model323505";

                    }
                    break;
                case 4://玩家职业 魔血行者
                    {

                        if (mx_model == null)
                        {
                            mx_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
                        }
                        cur_model = mx_model;
                        cur_model.transform.name = "other_mx_model323505";

                    }
                    break;
                case 3://玩家职业 illusion 幻灭者
                    {
                        if (wd_model == null)
                        {
                            wd_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
                        }
                        cur_model = wd_model;
                        cur_model.transform.name = "other_wd_model323505";
                    }
                    break;
                default:
                    break;
            }
            if (cur_model != null)
            {
                // Hides all cached models before activating the chosen one, so a model from an
                // earlier profession does not stay visible.
                if (ck_model != null) ck_model.SetActive(false);
                if (xss_model != null) xss_model.SetActive(false);
                if (mx_model != null) mx_model.SetActive(false);
                if (wd_model != null) wd_model.SetActive(false);
                cur_model.SetActive(true);
                // The controller is added if the prefab lacks one, so InitOtherInfo below always
                // has a target.
                otherRole_controller = cur_model.GetComponent<Z_OtherRole_Controller>();
                if (otherRole_controller == null)
                {
                    otherRole_controller = cur_model.AddComponent<Z_OtherRole_Controller>();
                }
                // Re-parents the model under player_tran at the local origin with unit scale. This
                // makes a reused model sit in the same place each time.
                cur_model.transform.parent = player_tran;
                cur_model.transform.localPosition = new Vector3(0.0f, 0, 0);
                cur_model.transform.localScale = Vector3.one;
                Z_Collider_Manager temp = cur_model.GetComponent<Z_Collider_Manager>();
                temp.isSkillScene = true;
                otherRole_controller.InitOtherInfo(m_other_player,true,false);//初始化技能系统 
                // Height over width times 100, truncated. For example, 1080 by 1920 gives 56,
                // which falls into the last branch.
                int width_height_rate = (int)((float)Screen.height / (float)Screen.width * 100);
                if (width_height_rate > 70 && width_height_rate <= 75)
                {
                    player_camera.transform.localPosition = new Vector3(-136, 119, -866);
                }
                else if (width_height_rate > 58 && width_height_rate <= 70)
                {
                    player_camera.transform.localPosition = new Vector3(-136, 119, -866);
                }
                else
                {
                    player_camera.transform.localPosition = new Vector3(-136, 119, -866);// 长屏  16 : 9 
                }
            }
        }
    }
}
