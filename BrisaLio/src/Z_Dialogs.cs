/*
 * Holds one dialog line: the speaker id and name, the text, and optionally an actor and head
 * camera for playback. The one-string init forms read an id from a "[n]" tag, look up the speaker
 * name as "n_name" and keep the rest as text. The four-argument form reads "name:text" and falls
 * back to the player's or actor's name when the name is blank.
 */
using System.Collections;
using UnityEngine;

public class Z_Dialogs
{
    public int m_ID;

    public int type;

    public int index;

    public string strs = string.Empty;

    public string talker_name;

  

    public ArrayList dialogsIndex = new ArrayList();

    //对话者（可以用于播放动作）
    public RENLETEC_ActorBasic curActor;

    //用于播放动画的头部摄像机（可以在动画里调节位置）
    public GameObject headcam;

    public bool isUseCustomActorAndHeadCamera=false;

  //正常、游戏内的对话树的初始化
    public void init(string str)
    {
        // For "[12] Hello", start is 0, end is 3 and length is 3. "12" is parsed into m_ID (0 if
        // parsing fails), and length + 2 = 5 characters, the tag plus one more, are removed,
        // leaving "Hello".
        int start=str.IndexOf('[');
        int end = str.IndexOf("]");

        int length = end - start;

        int i = 0;
        int.TryParse(str.Substring(start + 1, length - 1), out i);
        m_ID = i;

        string name=Z_Tools.dialog_text_get(m_ID+"_name");

        //以对话的ID做KEY，查对话，查找对话者的名字
        talker_name = name;

        strs = str.Remove(start, length + 2);
    }

    //用于动画剧情预览的预设里已经配置好的对话树的初始化
    public void initForTrailer(string str)
    {
        int start = str.IndexOf('[');
        int end = str.IndexOf("]");

        int length = end - start;

        int i = 0;
        int.TryParse(str.Substring(start + 1, length - 1), out i);
        m_ID = i;

        string name = Z_Tools.dialog_text_get(m_ID + "_name");

        //以对话的ID做KEY，查对话，查找对话者的名字
        talker_name = name;


        strs = str.Remove(start, length + 2);
    }

    //用于动画剧情预览的预设里未配置的对话树的初始化
    public void initForTrailer(string dialogInfo,RENLETEC_ActorBasic actor,GameObject headcamera,bool isplayer)
    {
        curActor = actor;
        headcam = headcamera;
        isUseCustomActorAndHeadCamera = true;

        // Only the first two colon-separated parts are used, so text with a further colon is cut
        // at it. Input with no colon is logged and leaves the name and text unset.
        string[] diaStr = dialogInfo.Split(':');
        diaStr[0] = diaStr[0].Replace("[", string.Empty).Replace("]", string.Empty);

        if (diaStr.Length == 1)
        {
            Debug.LogError("数据格式不对："+dialogInfo);
            return;
        }

        talker_name = diaStr[0];

        talker_name = talker_name.Trim();

        if (string.IsNullOrEmpty(talker_name))
        {         
            if (isplayer)
            {
                talker_name =RENLETEC_WorldManager.getInstance().playerSelf.getPlayerManager().getPlayeInfo().getName(true);
            }
            else
            {
                if (actor.enemy_InfoData != null)
                {
                    talker_name = actor.enemy_InfoData.name;
                }
                else
                {
                    talker_name = actor.getPlayerManager().getPlayeInfo().getName(true);
                }
            }
            
        }
      
        strs = diaStr[1];
    }
}
