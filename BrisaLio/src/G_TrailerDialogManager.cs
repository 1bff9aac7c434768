/*
 * Loads and drives the trailer dialogue panel through a lazily created singleton. The showDialog
 * and showStr methods turn text into a list of Z_Dialogs, call loadtalkPanel so the panel exists
 * and is active, and hand the list to the panel's Z_TalkManager. The overloads that take a
 * callback store it, and dialogEnd runs it once. trailerSkip and isTalking work on the panel's
 * active state, which G_TrailerBoundAnim reads when skipping.
 */
using System;
using System.Collections;
using UnityEngine;


/// <summary>
///  过场对话对话管理类
/// </summary>
public class G_TrailerDialogManager
{

    /// <summary>
    /// Created on the first getInstance call and kept for the rest of the run.
    /// </summary>
    private static G_TrailerDialogManager instance;


    /// <summary>
    /// 对话面板
    /// </summary>
    private GameObject talkPanel;

    /// <summary>
    /// 回调事件
    /// </summary>
    public Action backCall; 


    /// <summary>
    /// 对话列表
    /// </summary>
    private ArrayList dialogs = new ArrayList();


    public static G_TrailerDialogManager getInstance()
    {
        if (instance == null)
        {
            instance = new G_TrailerDialogManager();
        }
        return instance;
    }


    /// <summary>
    /// 显示对话
    /// <param name="dialogStr">对话字符串</param>
    public void showDialog(string dialogStr, RENLETEC_ActorBasic actor = null, GameObject headcamera = null, bool isplayer = false)
    {
        // This overload leaves backCall as it is, so a callback set earlier stays in effect.
        dialogs.Clear();
        // dialogStr is a semicolon-separated list of dialog IDs, each looked up as text, so "a;b"
        // yields two dialogues; actor, camera and player flag are used only when a head camera is
        // given.
        string[] arr = dialogStr.Split(';');
        for (int i = 0, len = arr.Length; i < len; i++)
        {
            Z_Dialogs dia = new Z_Dialogs();
            if (headcamera == null)
                dia.initForTrailer(Z_Tools.dialog_text_get(arr[i].ToString()));
            else
                dia.initForTrailer(Z_Tools.dialog_text_get(arr[i].ToString()), actor, headcamera, isplayer);

            dialogs.Add(dia);
        }

        loadtalkPanel();
        Z_TalkManager ztm = talkPanel.GetComponent<Z_TalkManager>();
        ztm.initDialogForTrailer(dialogs);
    }

    /// <summary>
    /// 显示对话字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="backCall"></param>

    public void showStr(string str, Action backCall)
    {
        loadtalkPanel();
        if (talkPanel != null)
        {
            this.backCall = backCall;
            dialogs.Clear();
            Z_Dialogs dia = new Z_Dialogs();
            // Unlike showDialog, the string goes to init as is rather than being looked up as a
            // dialog ID.
            dia.init(str);
            dialogs.Add(dia);
            Z_TalkManager ztm = talkPanel.GetComponent<Z_TalkManager>();
            ztm.initDialogForTrailer(dialogs);
        }
    }

    /// <summary>
    /// 显示对话
    /// <param name="dialogStr">对话字符串</param>
    /// <param name="backCall">回调</param>
    public void showDialog(string dialogStr, Action backCall)
    {
        this.backCall = backCall;
        showDialog(dialogStr, (RENLETEC_ActorBasic)null);
    }

    /// <summary>
    /// 显示对话
    /// <param name="dialogStr">对话字符串</param>
    /// <param name="backCall">回调</param>
    internal void showDialog(string dialogStr, RENLETEC_ActorBasic actor, GameObject headCamera, bool isPlayer, Action backCall, bool isShowContinue)
    {
        this.backCall = backCall;
        showDialog(dialogStr, actor, headCamera, isPlayer);
    }

    /// <summary>
    /// 对话结束
    /// </summary>
    public void dialogEnd()
    {
        // Cleared before running so one dialogue end fires the callback only once.
        if (backCall != null)
        {
            Action cb = backCall;
            backCall = null;
            cb();
        }
    }

    /// <summary>
    /// 过场跳过时调用
    /// </summary>
    public void trailerSkip()
    {

        if (null != talkPanel)
        {
            // Deactivating the panel makes isTalking return false afterwards.
            talkPanel.SetActive(false);
        }
    }

    /// <summary>
    /// 加载对话面板
    /// </summary>
    public void loadtalkPanel()
    {
        // The cached reference compares equal to null once Unity destroys the object, so a
        // destroyed panel is rebuilt: an existing child named Talk is reused, otherwise the prefab
        // is instantiated.
        if (null == talkPanel)
        {
            var gtTransform = G_LevelManager.instance.TalkManager.transform.FindChild("Talk");
            if (!gtTransform)
            {
                talkPanel = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/Talk")) as GameObject;
            }
            else
            {
                talkPanel = gtTransform.gameObject;
            }
            // Both paths are re-parented, renamed and reset, so later FindChild calls find this
            // same object.
            talkPanel.transform.parent = G_LevelManager.instance.TalkManager.transform;
            talkPanel.transform.name = "Talk";
            talkPanel.transform.localPosition = Vector3.zero;
            talkPanel.transform.localScale = Vector3.one;

        }
        talkPanel.SetActive(true);
    }

    /// <summary>
    /// 查询是否处于对话状态，用来操作跳过按钮
    /// </summary>
    /// <returns></returns>
    public bool isTalking()
    {
        if (talkPanel != null)
        {
            return talkPanel.activeSelf;
        }
        return false;
    }


    public GameObject GetTalk()
    {
        return talkPanel;
    }
}
