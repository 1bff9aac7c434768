/*
 * Holds one item's per-instance values and writes or reads them in an SFSArray in a fixed order.
 */
using System;
using Sfs2X.Entities.Data;

public class Z_Item
{
	//敌人种类
	public int enemy_kind;
	//敌人血量
	public int hp;
	//敌人MP
	public int sp;
	//书本内容
	public String content = string.Empty;

	public Z_Item()
	{
	}

	public String getContent()
	{
		return content;
	}
	public void setContent(String ct)
	{
		content = ct;
	}

	public void SaveData(ISFSArray sfsa)
	{
		sfsa.AddInt(enemy_kind);
		sfsa.AddInt(hp);
		sfsa.AddInt(sp);
		sfsa.AddUtfString(content);
	}

	public int GetData(ISFSArray sfsa, int index)
	{
		enemy_kind = sfsa.GetInt(index++);	
		// Fields after the first are read only if present, and missing ones keep their current
		// values. The returned index points past the last field read.
		if(sfsa.Size() > index)
		{
			hp = sfsa.GetInt(index++);
		}
		if(sfsa.Size() > index)
		{
			sp = sfsa.GetInt(index++);
		}
		if(sfsa.Size() > index)
		{
			content = sfsa.GetUtfString(index++);
		}
		return index;
	}
}
