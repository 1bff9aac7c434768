/*
 * One chapter record decoded from an ISFSArray and exposed through get/set pairs.
 * ZhangjieYugaoDataControl matches records by chapter_id in getDataByID and by level_id in
 * getWillOpenZhang. The other fields are only stored here.
 */
using Sfs2X.Entities.Data;

public class ZhangjieYugaoData
{
	private int chapter_id;
	
	private string chapter_name;
	
	private int chapter_map;
	
	private string unlock;
	
	private int level_id;
	
	private string preview;
	
	private string monster;

	public int getChapter_id()
	{
		return chapter_id;
	}

	public void setChapter_id(int chapter_id)
	{
		this.chapter_id = chapter_id;
	}

	public string getChapter_name()
	{
		return chapter_name;
	}

	public void setChapter_name(string chapter_name)
	{
		this.chapter_name = chapter_name;
	}

	public int getChapter_map()
	{
		return chapter_map;
	}

	public void setChapter_map(int chapter_map)
	{
		this.chapter_map = chapter_map;
	}

	public string getUnlock()
	{
		return unlock;
	}

	public void setUnlock(string unlock)
	{
		this.unlock = unlock;
	}

	public int getLevel_id()
	{
		return level_id;
	}

	public void setLevel_id(int level_id)
	{
		this.level_id = level_id;
	}

	public string getPreview()
	{
		return preview;
	}

	public void setPreview(string preview)
	{
		this.preview = preview;
	}

	public string getMonster()
	{
		return monster;
	}

	public void setMonster(string monster)
	{
		this.monster = monster;
	}
	
	/// <summary>
	/// Ints sit at offsets 0, 2 and 4, and UTF strings at 1, 3, 5 and 6. The sender's layout must
	/// keep this order. For example, from index 0 it reads slots 0 to 6 and returns 7, where the
	/// next record begins.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		setChapter_id (sfsa.GetInt (index++));
		setChapter_name (sfsa.GetUtfString (index++));
		setChapter_map (sfsa.GetInt (index++));
		setUnlock (sfsa.GetUtfString (index++));
		setLevel_id (sfsa.GetInt (index++));
		setPreview (sfsa.GetUtfString (index++));
		setMonster (sfsa.GetUtfString (index++));
		return index;
	}
}
