/*
 * A key and a JSON string, read or written together as two consecutive UTF string slots in an SFS
 * array.
 */
using System;
using Sfs2X.Entities.Data;

public class JsonCommon
{
	public JsonCommon()
	{

	}
	String key;
	String json;

    public String getKey()
    {
        return key;
    }

    public void setKey(String key)
    {
        this.key = key;
    }
    public String getJson()
    {
        return json;
    }

    public void setJson(String json)
    {
        this.json = json;
    }

    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddUtfString(key);
        sfsa.AddUtfString(json);
    }
    /// <summary>
    /// Returns index + 2, matching the two strings SaveData appends.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setKey(sfa.GetUtfString(index++));
        setJson(sfa.GetUtfString(index++));
        return index;
    }



}
