/*
 * Holds a shared list of key/JSON pairs loaded from a count-prefixed SFS array, and looks up
 * per-item buy limits by key.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class JsonCommonControl
{

	static public JsonCommonControl Instants = null;


	static public JsonCommonControl getInstance()
	{
		if(Instants==null){Instants =new JsonCommonControl();} return Instants;
	}
    public List<JsonCommon> json_Common_list = new List<JsonCommon>();
    public List<JsonCommon> getJson_Common_list()
    {
        return json_Common_list;
    }

    public void setJson_Common_list(List<JsonCommon> json_Common_list)
    {
        this.json_Common_list = json_Common_list;
    }

    public JsonCommonControl()
	{

	}
	/// <summary>
	/// Returns nothing and assigns a new list, so references taken earlier from getJson_Common_list
	/// keep the old entries. After loading it sets Z_StoreNew_Manager.isUpdateAllDesLabel.
	/// </summary>
	public void getData(ISFSArray dt,int index)
	{
        int len = dt.GetInt(index++);
        json_Common_list = new List<JsonCommon>();
        for (int i = 0; i < len; i++)
        {
            JsonCommon common = new JsonCommon();
            index = common.getData(dt, index);
            json_Common_list.Add(common);

        }
        Z_StoreNew_Manager.isUpdateAllDesLabel = true;

	}

    /// <summary>
    /// Compares each key with the id's decimal text and parses the matching JSON string as an int.
    /// The last match wins; no match or an unparsable value gives 0, e.g. key "1001" holding "5"
    /// returns 5.
    /// </summary>
    public int getCanBuyNumByItemBasicID(int id)
    {
        int num = 0;
        for (int i = 0; i < json_Common_list.Count; i++)
        {
            JsonCommon com = json_Common_list[i];
            if (com.getKey().Equals(id + ""))
            {
                int.TryParse(com.getJson(), out num);
            }
        }
        return num;
    }

}
