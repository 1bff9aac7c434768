/*
 * Holds Z_Dialogs objects and finds one by type and index; getDialogs returns the first match in
 * insertion order, or null if none matches.
 */
using UnityEngine;
using System.Collections;
//用来检测目前等级状态下面可以采用那些对话框。
public class Z_Npc_Dialogs_control
{
    private ArrayList Npc_dialogsList = new ArrayList();
    public void insertDialogs(Z_Dialogs dialogs){
        Npc_dialogsList.Add(dialogs);
    }
    public void removeDialogs(Z_Dialogs dialogs){
        Npc_dialogsList.Remove(dialogs);
    }
    public Z_Dialogs getDialogs(int type,int index){
        foreach(Z_Dialogs tmp in Npc_dialogsList){
            if(tmp.type == type && tmp.index == index)
                return tmp;
        }
        return null;
    }

}
