/*
 * Runs one hall function button. It shows or hides its scaled content and collider as the button
 * moves past a screen threshold, and it computes a badge count chosen by the button's GameObject
 * name. Start picks the thresholds from the screen aspect. Update does nothing until UpdateTipGo
 * has cached the transform, so UpdateTipGo must run first. Init decides whether the x axis (base)
 * or the y axis is tested.
 */
using UnityEngine;
using System.Collections;

public class Z_Hall_FuncBtn : MonoBehaviour {
    private Transform myTransform;
    public Transform scale_tran;
    public GameObject num_tip_go;
    public BoxCollider box_collider;
    public Vector3 position = Vector3.zero;
    private bool isInBase;

    private float hide_x;
    private float hide_y;

    public GameObject tupo_eff_go;

	// Use this for initialization
	void Start () {
        // The ratio is height over width times 100, cut to an int. For example, 768x1024 gives 75
        // (first branch), 720x1080 gives 66 (second), and 1080x1920 gives 56, which falls to the
        // last branch.
        int bi = (int)((float)Screen.height / (float)Screen.width * 100);
        if (bi > 70 && bi <= 75)//4:3
        {
            hide_x = -9736;
            hide_y = -200;
        }
        else if (bi > 58 && bi <= 70)//16:9
        {
            hide_x = -9700;
            hide_y = -200;
        }
        else//3：2
        {
            hide_x = -9645;
            hide_y = -200;
        }
	}

    public void Init(bool isInBase)
    {
        this.isInBase = isInBase;
    }

	// Update is called once per frame
	void Update () {
        // myTransform is set only in UpdateTipGo, so this stays idle until that has been called at
        // least once.
        if (myTransform != null && Z_Hall_MonoManager.Instance != null)
	    {
            if (!isInBase)
            {
                // When BaseTableEndPos is zero, the content hides once the button drops below
                // hide_y. Otherwise it shows again once the button is above hide_y. Each side acts
                // only when the active state has to change.
                if (Z_Hall_MonoManager.Instance.BaseTableEndPos.Equals(Vector3.zero))
                {
                    if (scale_tran.gameObject.activeSelf)
                    {
                        if (myTransform.position.y < hide_y)
                        {
                            scale_tran.gameObject.SetActive(false);
                            box_collider.enabled = false;
                        }
                    }
                }
                else
                {
                    if (!scale_tran.gameObject.activeSelf)
                    {
                        if (myTransform.position.y > hide_y)
                        {
                            scale_tran.gameObject.SetActive(true);
                            box_collider.enabled = true;
                        }
                    }
                }
            }
            else
            {
                if (Z_Hall_MonoManager.Instance.BaseTableEndPos.Equals(Vector3.zero))
                {
                    if (scale_tran.gameObject.activeSelf)
                    {
                        // With hide_x of -9700, base buttons hide when x is above -9725 and show
                        // again when x is below -9700.
                        if (myTransform.position.x > hide_x - 25)
                        {
                            scale_tran.gameObject.SetActive(false);
                            box_collider.enabled = false;
                        }
                    }
                }
                else
                {
                    if (!scale_tran.gameObject.activeSelf)
                    {
                        if (myTransform.position.x < hide_x)
                        {
                            scale_tran.gameObject.SetActive(true);
                            box_collider.enabled = true;
                        }
                    }
                }
            }

            // The last world position is kept public so other code can read it.
            position = myTransform.position;
		}
	}

    /// <summary>
    /// The button's name is matched exactly against fixed names. Any name not listed keeps the
    /// count at 0, and the badge hides.
    /// </summary>
    public int UpdateTipGo()
    {
        if (myTransform == null)
        {
            myTransform = base.transform;
        }
        int num = 0;
        if (myTransform.name.Equals("Hall_Func_Btn17"))//系统
        {
            num = Z_Player_Manager.getInstants().getPlayer_mail_manager().GetHasNotReadAndNoLing();
        }
        else if (myTransform.name.Equals("Hall_Func_Btn05"))//技能
        {
            num = Z_Player_Manager.getInstants().getSkillManager().GetNowAddCount();
        }
        else if (myTransform.name.Equals("Hall_Func_Btn00"))//角色
        {
        }
        else if (myTransform.name.Equals("Hall_Func_Btn13"))//商城
        {
            num = Const.Trade_Complete_TotalNum();
        }
        else if (myTransform.name.Equals("Hall_Func_Btn01"))//穴位
        {
            if (Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().CheckCanChongXue())
            {
                num = 1;
            }
        }
        else if (myTransform.name.Equals("Hall_Func_Btn12"))//国运
        {
            // This button only enlarges its content to 1.2 scale. Its count stays 0.
            scale_tran.localScale = new Vector3(1.2f,1.2f,1.2f);
        }
        else if (myTransform.name.Equals("Hall_Func_Btn04"))//技艺
         {
             System.Collections.ArrayList list = SL_JobProduction_Data_Control.GetInstance().GetCanDuanZaoList();
             num = list.Count;
        }
        else if (myTransform.name.Equals("Hall_Func_Btn07"))//成就
        {
            // The count is read only when other-function flag 14 is on and the achievement manager
            // exists. The effect below is set either way.
            if (Z_Player_Function.getInstants().function_other_open[14] != 0
                && Z_Player_Manager.getInstants().getPlayerChengJiuManager() != null)
                num = Z_Player_Manager.getInstants().getPlayerChengJiuManager().GetChengjiuWanchengNum();

            if (Z_Player_Manager.getInstants().getPlayeInfo().isTupoTaskAccept())
            {
                tupo_eff_go.SetActive(true);
            }
            else
            {
                tupo_eff_go.SetActive(false);
            }
        }
        // The badge is visible for any positive count, and the same count is returned to the
        // caller.
        if (num > 0)
        {
            num_tip_go.SetActive(true);
        }
        else
        {
            num_tip_go.SetActive(false);
        }
        return num;
    }
}
