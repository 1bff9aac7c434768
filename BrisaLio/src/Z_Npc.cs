/*
 * Builds an NPC's runtime data from its Z_Npc_data record and must be called after npc_data is
 * set. init turns the coordinate string into a Vector3 from its first two integers with z 0. It
 * turns each dialog entry into an initialized Z_Dialogs and parses the function string.
 */
using UnityEngine;
using System;
using System.Collections;

public class Z_Npc
{

    public Z_Npc_data npc_data;

    public Vector3 position;
    ArrayList positionArray = new ArrayList();


    /// <summary>
    /// 以下是该npc具备的功能
    /// </summary>

    public ArrayList function_list = new ArrayList();
	
    public ArrayList dialog_list = new ArrayList();

    public ArrayList F_Reward_Tpye_List = new ArrayList();
    public ArrayList F_Reward_ID_List = new ArrayList();
    public ArrayList F_Reward_NUM_List = new ArrayList();
    public string npcShopName = string.Empty;

    public void init()
    {
        positionArray = Z_Tools.createIntListFromString(npc_data.Npc_coordinate);

        position = new Vector3((Int32)positionArray[0],(Int32)positionArray[1],0);

        ArrayList mDialogs = Z_Tools.createStringListFromString(npc_data.Npc_dialog);
        foreach (string dialog_str in mDialogs)
        {
            Z_Dialogs dialog_tmp = new Z_Dialogs();
            dialog_tmp.init(Z_Tools.dialog_text_get(dialog_str));
            dialog_list.Add(dialog_tmp);
        }

        string[] split_npc_functions = Z_Tools.SplitStringToArray(npc_data.Npc_function);
        // Two or fewer fields are parsed as a plain int list. Exactly three are read as type,
        // index and shop name, e.g. fields 3, 1 and a name give function_list [3, 1] and that
        // npcShopName. More fields leave function_list unchanged.
        if (split_npc_functions.Length <= 2)
        {
            function_list = Z_Tools.createIntListFromString(npc_data.Npc_function);
        }
        else if (split_npc_functions.Length ==3)
        {
            this.function_list.Clear();
            int functionType = int.Parse(split_npc_functions[0]);
            int functionIndex = int.Parse(split_npc_functions[1]);
            function_list.Add(functionType);
            function_list.Add(functionIndex);
            npcShopName = split_npc_functions[2];
        }

    }
}
