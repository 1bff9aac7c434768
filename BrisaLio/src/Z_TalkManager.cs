/*
 * Runs the conversation window, with one of three init methods for NPC talk, task talk or trailer
 * narration. Each init stores an ArrayList of Z_Dialogs and a talker type, then shows the first
 * dialog through SetCurrentDialog. SetCurrentDialog sets the speaker name, picks the 3D speaker
 * view through Talk_3DNPCIcon and loads the full text into a hidden label. Clicks set nextPage,
 * and each Update consumes it to complete typing, turn a page, move to the next dialog or call
 * TalkEnd. TalkEnd reports back to the NPC, the task system or the level, restores actor control
 * where allowed and deactivates the window. The static g_talkshow marks an open conversation.
 */
using UnityEngine;
using System.Collections;
using UI;
public class Z_TalkManager : MonoBehaviour
{
    //1.旁白控件：

    public static bool g_talkshow = false;
    //2.人物说话内容控件：
    public UILabel m_npcname;
    public UILabel talkLabel;//说话标签
    public UISprite speakerName;//[主角\npc]对话头像名字标签.也是底图
    //3.人物构成模型
    //4.其他按钮：
    public GameObject contiunBtn;//继续按钮
    public GameObject skipBtn;//跳过按钮
    public GameObject hideBtn;//隐藏窗口当前对话
    public GameObject m_jiantoutexiao;
    public UIAnchor[] m_anchors;
    public UILabel m_hidelabel;
    public C_TypewriterEffect m_typewrite;
    public GameObject m_huimeng;
    public Talk_3DNPCIcon talkNpc3dIcon;
    /// <summary>
    /// Each item is cast to Z_Dialogs when shown.
    /// </summary>
    ArrayList dialogs = new ArrayList();
    [HideInInspector]
    public string TotalTalk;
    /// <summary>
    /// Character offset into TotalTalk where the current page starts.
    /// </summary>
    int talkIndex = 0;//第几页
    /// <summary>
    /// Set by TalkChangePage and consumed by the next Update, so several clicks in one frame count
    /// once.
    /// </summary>
    bool nextPage = false;//点击按钮控制
    int countDialogs = 0;//第几句话
    /// <summary>
    /// TalkEnd treats 0 as NPC talk (talkerO is a Z_Npc_Manager) and 2 as task talk; the trailer
    /// sets 1, which neither branch handles.
    /// </summary>
    int talker_T = 0;//npc or 旁白人
    Object talkerO = null;//npc or 旁白人

    bool isTrailer = false;    //是否不需要技等
    Z_Task m_currenttask;
    int m_npcid;

    /// <summary>
    /// When false, hide() does nothing.
    /// </summary>
    bool m_canhide;

    /// <summary>
    /// Player head camera, looked up once and then cached.
    /// </summary>
    GameObject go_playerHeadCam;
    // Use this for initialization
    void Start()
    {
        // Every anchor is bound to the scene object named "Camera".
        Camera cam = GameObject.Find("Camera").camera;
        for (int i = 0; i < m_anchors.Length; i++)
        {
            m_anchors[i].uiCamera = cam;
        }

        // In a teaching level with a trailer playing, the continue button is hidden.
        if (G_GameDataCentre.IsTeachLevel() && G_GameDataCentre.Trailer_Data.IsPlaying)
        {
            contiunBtn.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //禁用cocos角色操作
        if (Const.GameActorControl)
            Const.setGameActorControl(false);

        ChangeTalkPage();
    }
    //连续播放对话内容
    public void initDialogs(ArrayList dialogsList, int talker_type, Object talker)
    {
        g_talkshow = true;
        Const.setGameActorControl(false);
        m_canhide = true;
        isTrailer = false;
        talker_T = talker_type;
        talkerO = talker;
        dialogs = dialogsList;
        countDialogs = 0;
        // Skipping is offered only when there is more than one dialog.
        if (dialogs.Count > 1)
        {
            hideBtn.SetActive(true);
            skipBtn.SetActive(true);
        }
        else
        {
            hideBtn.SetActive(true);
            skipBtn.SetActive(false);
        }
        int npc_id = 0;
        if (talker_T == 0)
        {
            Z_Npc_Manager npc = talkerO as Z_Npc_Manager;
            // With type 0, talker must be a Z_Npc_Manager.
            npc_id = npc.npc.npc_data.NpcID;
        }
        m_jiantoutexiao.SetActive(false);
        SetCurrentDialog(dialogs[countDialogs] as Z_Dialogs);
        hideBtn.SetActive(false);
    }
    public void initTaskDialogs(ArrayList dialogsList, int talker_type, Object talker, Z_Task showtask, int quicknpcid = 0)
    {
        g_talkshow = true;
        Const.setGameActorControl(false);
        isTrailer = false;
        talker_T = talker_type;
        talkerO = talker;
        dialogs = dialogsList;
        countDialogs = 0;
        m_currenttask = showtask;
        m_npcid = quicknpcid;
        if (dialogs.Count > 1)
        {
            hideBtn.SetActive(true);
            skipBtn.SetActive(true);
        }
        else
        {
            hideBtn.SetActive(true);
            skipBtn.SetActive(false);
        }
        contiunBtn.SetActive(false);
        skipBtn.SetActive(false);
        Z_Dialogs currentdialog = dialogs[0] as Z_Dialogs;
        // Tasks 100000-100002 cannot be hidden and show m_huimeng. Before task 100008 is finished,
        // hiding is allowed except for tasks 200001 and 200002; after it, hiding is always
        // allowed.
        if (showtask.task_data.getID() == 100000 || showtask.task_data.getID() == 100001 || showtask.task_data.getID() == 100002)
        {
            m_jiantoutexiao.SetActive(true);
            m_canhide = false;
            m_huimeng.SetActive(true);
        }
        else
        {
            if (!Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(100008))
            {
                m_jiantoutexiao.SetActive(true);
                m_canhide = true;
                m_huimeng.SetActive(false);

                if (showtask.task_data.getID() == 200001 ||
                    showtask.task_data.getID() == 200002)
                {
                    m_canhide = false;
                }

            }
            else
            {
                m_jiantoutexiao.SetActive(false);
                m_canhide = true;
                m_huimeng.SetActive(false);
            }
        }
        m_jiantoutexiao.SetActive(false);
        SetCurrentDialog(dialogs[countDialogs] as Z_Dialogs);
        hideBtn.SetActive(false);
    }
    //预告片连续播放对话内容
    public void initDialogForTrailer(ArrayList dialogsList)
    {
        // Unlike the other two init methods, this one leaves g_talkshow unchanged.
        Const.setGameActorControl(false);
        m_canhide = true;
        isTrailer = true;
        talker_T = 1;//旁白
        talkerO = null;//可能不是很用得到了
        dialogs = dialogsList;
        countDialogs = 0;
        hideBtn.SetActive(false);
        skipBtn.SetActive(false);
        m_huimeng.SetActive(false);
        m_jiantoutexiao.SetActive(false);
        Z_Dialogs current_dialog = dialogs[countDialogs] as Z_Dialogs;
        SetCurrentDialog(current_dialog);
    }
    public void SetCurrentDialog(Z_Dialogs dialog)
    {
        // 判定是否使用自定义的立绘相机
        if (dialog.isUseCustomActorAndHeadCamera)
        {
            // The flag is cleared so the custom camera applies only once for this dialog object.
            dialog.isUseCustomActorAndHeadCamera = false;
            // The name is wrapped in a colour tag, [e0a338] ... [-], followed by a localized
            // colon.
            m_npcname.text = "[e0a338]" + dialog.talker_name + Z_Tools.ui_chars_get(":") + "[-]";
            talkNpc3dIcon.Set3dSpeakerIcon(dialog.headcam);
        }
        else
            if (dialog.m_ID == 10000)//玩家自己：所有的情况下使用
            {
                // The player's head camera is found once, given a TrailerTool_AdjustCamera (added
                // only if missing), and linked to the player's Z_Collider_Manager.
                if (go_playerHeadCam == null && G_GameDataCentre.mainPlayer != null)
                {

                    go_playerHeadCam = G_GameDataCentre.mainPlayer.transform.Find("HeadCamera").gameObject;
                    var tool = go_playerHeadCam.GetComponent<BrisaLio.TrailerTool_AdjustCamera>();
                    if (tool == null)
                    {
                        tool = go_playerHeadCam.AddComponent<BrisaLio.TrailerTool_AdjustCamera>();
                    }
                    tool.SetColliderManager(G_GameDataCentre.mainPlayer.GetComponent<Z_Collider_Manager>());

                }
                if (go_playerHeadCam != null)
                {
                    //返回2d UI
                    talkNpc3dIcon.Set3dSpeakerIcon(go_playerHeadCam);
                }
                m_npcname.text = "[e0a338]" + Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + Z_Tools.ui_chars_get(":") + "[-]";
            }
            else
        {
            Z_Npc_data data = Z_Npc_control.getInstants().getNpcDataForID(dialog.m_ID);
            if (data != null)
            {
                string res = data.Npc_graphic;
                // The graphic name is uppercased, so a lowercase "npc" still passes
                // Talk_3DNPCIcon's case-sensitive "NPC" test.
                talkNpc3dIcon.Set3dSpeakerIcon(res.ToUpper());
            }
            else
            {
                Debug.LogError("" + dialog.m_ID + "对话表");
            }

            m_npcname.text = "[e0a338]" + dialog.talker_name + Z_Tools.ui_chars_get(":") + "[-]";
        }

        int maxLine = talkLabel.maxLineCount;
        talkLabel.maxLineCount = 10000;

        talkLabel.maxLineCount = maxLine;

        // Each new dialog starts paging from its first character.
        talkIndex = 0;

        talkLabel.text = string.Empty;

        // Every "<player>" is replaced with the player's name; the hidden label keeps the full
        // text for paging.
        m_hidelabel.text = dialog.strs.Replace("<player>", Z_Player_Manager.getInstants().getPlayeInfo().getName(true));
        TotalTalk = m_hidelabel.text;

        // A sound effect plays once for each dialog shown.
        G_MusicManager.playEffectMusic("sys108", true, false, 0, 0);
    }
    /// <summary>
    /// For a 120-char TotalTalk: a page showing 50 chars moves talkIndex to 50 and shows the rest;
    /// after 100 and then 120, 120 &gt; 119, so the next dialog or TalkEnd follows.
    /// </summary>
    private void ChangeTalkPage()
    {
        if (nextPage)
        {
            nextPage = false;
            // A click while typing shows the whole text instead of paging; during a trailer it
            // also finishes the typewriter.
            if (m_typewrite.typing)
            {
                if (G_GameDataCentre.Trailer_Data.IsPlaying)
                    m_typewrite.FinishType();
                talkLabel.text = m_hidelabel.text;
            }
            else
            {
                talkIndex += talkLabel.processedText.Length;
                if (talkIndex > TotalTalk.Length - 1)
                {
                    countDialogs++;
                    if (countDialogs < dialogs.Count)
                    {
                        SetCurrentDialog(dialogs[countDialogs] as Z_Dialogs);
                    }
                    else
                    {
                        skipBtn.SetActive(false);
                        TalkEnd();
                    }
                    // Returns before Substring, whose start would lie past the end of the text.
                    return;
                }
                talkLabel.text = TotalTalk.Substring(talkIndex);
            }
        }
    }
    public void TalkEnd()
    {

        if (talker_T == 0)
        {
            Const.talk_link = true;
            Z_Npc_Manager npc_m = talkerO as Z_Npc_Manager;
            bool istaskdialog = false;
            // The NPC reports whether the talk belongs to a task; if it does, the method returns
            // before the cleanup below, leaving the window active and g_talkshow true.
            npc_m.EndTalk(out istaskdialog);
            if (istaskdialog)
            {
                return;
            }
        }
        else if (talker_T == 2)
        {
            Const.talk_link = true;
            // Task talk: Guide state starts the task, Prefinish completes it, and any other state
            // records a TalkTo event and moves to the next talk.
            if (m_currenttask.m_TaskState == (int)TaskStateType.Guide)
            {
                Z_TaskCompleteManager.getInstants().StartTaskAdd(m_currenttask, m_npcid);
            }
            else if (m_currenttask.m_TaskState == (int)TaskStateType.Prefinish)
            {
                Z_TaskCompleteManager.getInstants().StartTaskComplete(m_currenttask.task_data.ID, m_currenttask.task_data.Complete_sort, 0, m_currenttask.task_data.Complete_par);
            }
            else
            {
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent((int)Z_EventManager.Type.TalkTo, m_npcid, 1, 0);
                bool istaskdialog = Z_TaskCompleteMonoManager.nexttalk(m_currenttask, m_npcid);
            }
        }

        // 预告片人物对话介绍结束后回调
        if (isTrailer)
        {
            // For a trailer, the level manager is told that the dialogue is done.
            G_LevelManager.instance.showDialogFinish();
        }
        else if (Const.TALK_TYPE == 0)
        {
            Const.TALK_START = false;
        }
        m_jiantoutexiao.SetActive(false);

        // Both talker branches above set talk_link, so after NPC or task talk control is not
        // handed back here.
        if (!isTrailer && !Const.talk_link)
            Const.setGameActorControl(true);

        this.gameObject.SetActive(false);
        g_talkshow = false;
    }
    //点击下一页
    public void TalkChangePage()
    {
        // Only sets a flag; the page changes in the next Update.
        nextPage = true;
    }
    // 点击隐藏
    public void hide()
    {
        // Some tasks block hiding; hiding otherwise closes the window without calling TalkEnd.
        if (!m_canhide)
        {
            return;
        }
        m_jiantoutexiao.SetActive(false);
        if (!isTrailer)
            Const.setGameActorControl(true);
        this.gameObject.SetActive(false);
        g_talkshow = false;
    }
}
