/*
 * Fills one row of the activity task list and makes its enter button lead to the task's feature.
 * init writes the task text, a progress fraction and the points value, and colours them by whether
 * the task is finished. It then hooks the row into the shared draggable panel. initEnterBtn turns
 * the task's link number into an open flag from Z_Player_Function. It then shows either the usable
 * button or an unlock-condition label built by GetJiesuoTiaojian. enterClick closes the
 * C_JiangsManager window and leaves the link number and path-finding flags in G_GameDataCentre
 * statics. init must run before the other methods, because they read the task it stores.
 */
using System;
using UnityEngine;

public class G_ActiveItemManager : MonoBehaviour
{

    public UIDragPanelContents dragContens;
    public UILabel activeName;
    public UILabel activeProgress;
    public UILabel activeNum;
    public GameObject enterBtn;
    public BoxCollider enterBtnCollider;
    public UISprite enterBtnIcon;
    public UILabel enterBtnLabel;
    public UILabel weiJiesuoLabel;

    public GameObject[] wanchengObj;
    public GameObject[] jiesuoObj;

    /// <summary>
    /// Set only by init; initEnterBtn and enterClick dereference it, so init has to be called
    /// first.
    /// </summary>
    private Activity_task activeTask;

    /// <summary>
    /// Points colour for a task that is not finished; finished tasks use finishColor on all three
    /// labels.
    /// </summary>
    static Color32 huangColor = new Color32(255, 202, 59, 255);

    static Color32 finishColor = new Color32(71, 255, 80, 255);

    static string finishName = "icon_singFinish";

    static string unFinishName = "icon_unFinish";

    /// <summary>
    /// Sprite put on the enter button icon when its feature is open.
    /// </summary>
    static string btnCanUse = "new_ui_btn_bgA_01";

    static string btnUnUse = "new_ui_btn_bgA_03";
    public void init(Activity_task activeTask,UIDraggablePanel dragPanel)
    {
        this.activeTask = activeTask;
        // Every "$v" in the text becomes the target count; e.g. a text "Win $v times" with a
        // target of 5 reads "Win 5 times".
        activeName.text = activeTask.data.getActivity_text().Replace("$v", activeTask.data.getActiveity_num().ToString());
        // Current value over target, e.g. 3 of 5 gives "[ 3/5 ]".
        activeProgress.text = "[ " + activeTask.getCondValue() + "/" + activeTask.data.getActiveity_num() + " ]";
        activeNum.text = activeTask.data.getActivity_pt() + string.Empty;
        // One colour drives both the name and the progress label; the points label gets its own
        // colour in each branch.
        Color32 nameColor ;
        if (activeTask.isFinish())
        {
            nameColor = finishColor;
            activeNum.color = nameColor;
            activeNum.effectColor = nameColor;
            
        }
        else
        {
            nameColor = Color.white;
            activeNum.color = huangColor;
            activeNum.effectColor = huangColor;
        }
        activeName.color = nameColor;
        activeName.effectColor = nameColor;
        activeProgress.color = nameColor;
        activeProgress.effectColor = nameColor;
        // Runs after activeTask is stored, since initEnterBtn reads it.
        initEnterBtn(activeTask.data.getActivity_link());
        this.dragContens.draggablePanel = dragPanel;
    }

    /// <summary>
    /// wanchengObj[0] is shown for an unfinished task and wanchengObj[1] for a finished one. A
    /// finished task returns before any button logic, so enterBtn and jiesuoObj keep their state.
    /// </summary>
    void initEnterBtn(int linkNum)
    {
        if (activeTask.isFinish())
        {
            this.wanchengObj[0].SetActive(false);
            this.wanchengObj[1].SetActive(true);
            return;
        }
        else { 
            this.wanchengObj[1].SetActive(false);
            this.wanchengObj[0].SetActive(true);
        }
        // A link of 0 has no destination, so the button is hidden.
        if (linkNum == 0)
        {
            enterBtn.SetActive(false);
            return;
        }
        // funcOpen starts true, so case 23 and any link number without a case count as open. func
        // stays 0 for cases that don't set it (7, 8, 9, 10, 14).
        bool funcOpen = true;
        int func = 0;
        // Each case reads either function_open or function_other_open, and a flag counts as open
        // only when it equals 1.
        int[] funcOpenNum = Z_Player_Function.getInstants().function_open;
        switch (linkNum)
        {
            case 1:
                funcOpen = (funcOpenNum[3] == 1);
                func = 2;
                break;
            case 2:
                funcOpen = funcOpenNum[1] == 1;
                func = 5;
                break;
            case 3:
                funcOpen = funcOpenNum[0] == 1;
                func = 4;
                break;
            case 5:
                funcOpen = Z_Player_Function.getInstants().function_other_open[2] == 1;
                func = 17;
                break;
            case 6:
                funcOpen = Z_Player_Function.getInstants().function_other_open[3] == 1;
                func = 3;
                break;
            case 7:
                funcOpen = (funcOpenNum[2] == 1) ;
                break;
            case 8:
                funcOpen = (funcOpenNum[8] == 1);
                break;
            case 9:
                funcOpen = (funcOpenNum[7] == 1);
                break;
            // Links 10 and 14 share the same flag.
            case 10:
            case 14:
                funcOpen = Z_Player_Function.getInstants().function_other_open[20] == 1;
                break;
            case 12:
                funcOpen = Z_Player_Function.getInstants().function_other_open[13] == 1;
                func = 10;
                break;
            case 15:
                funcOpen = (funcOpenNum[17] == 1);
                func = 11;
                break;
            case 20:
                // Link 20 asks Z_TaskManager instead of reading a flag array.
                funcOpen = Z_TaskManager.CheckHuanOpen();
                func = 984; 
                break;
            case 21:
                funcOpen = Z_Player_Function.getInstants().function_other_open[6] == 1;
                func = 19;
                break;
            case 22:
                funcOpen = (Z_Player_Function.getInstants().function_other_open[5] == 1);
                func = 985;
                break;
            case 23:
                break;
            case 24:
                funcOpen = Z_Player_Function.getInstants().function_other_open[8] == 1;
                func = 16;
                break;
            case 25:
                funcOpen = Z_Player_Function.getInstants().function_other_open[25] == 1;
                func = 20;
                break;
            case 32:
                funcOpen = Z_Player_Function.getInstants().function_other_open[18] == 1;
                func = 8;
                break;
            case 39:
                funcOpen = Z_Player_Function.getInstants().function_other_open[0] == 1;
                func = 988;
                break;
        }
        // The open path restores the collider, sprite and label colour. The closed path only swaps
        // jiesuoObj and sets the condition text, leaving enterBtn as it was.
        if (funcOpen)
        {
            this.enterBtn.SetActive(true);
            this.enterBtnCollider.enabled = true;
            this.enterBtnIcon.spriteName = btnCanUse;
            this.enterBtnLabel.color = Color.white;
            jiesuoObj[0].SetActive(true);
            jiesuoObj[1].SetActive(false);
        }
        else//系统暂未开放
        {
            jiesuoObj[0].SetActive(false);
            jiesuoObj[1].SetActive(true);
            weiJiesuoLabel.text = GetJiesuoTiaojian(func);          
        }
    }

    /// <summary>
    /// Splits the FuncControl string for func on ';'. A first field of "1" or "2" picks which
    /// ui_chars suffix follows the second field, e.g. "1;30" gives "30" plus the "jijiesuo" text.
    /// Any other first field returns an empty string.
    /// </summary>
    string GetJiesuoTiaojian(int func)
    {
        string[] str = FuncControl.getInstance().GetFuncOpenStr(func).Split(new char[] { ';' });
        string temp = string.Empty;
        if ("1" == str[0])
        {
            temp = str[1] + Z_Tools.ui_chars_get("jijiesuo");
        }
        else if ("2" == str[0])
        {
            temp = str[1] + Z_Tools.ui_chars_get("renwujiesuo");
        }
        return temp;
    }

    public void enterClick()
    {
        // The reward window is hidden before the path-finding statics are set.
        C_JiangsManager.getInstance().hide();

        // The task's link number is passed on as the show id, together with path-finding type 4
        // and the auto-find flag.
        G_GameDataCentre.g_showid = this.activeTask.data.getActivity_link();
        G_GameDataCentre.g_findpathtype = 4;
        G_GameDataCentre.g_isautofindpath = true;
    }

}
