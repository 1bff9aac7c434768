/*
 * Reads comma-separated tables stored as TextAssets under the csv/ resource folder and turns them
 * into lookup tables or record lists. Load removes carriage returns and splits on newlines and
 * then commas with no quoting, so a field cannot contain a comma. Each loader applies its own row
 * rules: some stop at the first single-field row, others skip header rows or rows with an empty
 * value. useLocalData instead parses skill action and movement records and hands each list to its
 * data control.
 */
using UnityEngine;
using System.Collections;
public class Z_Read_Txt  {

	public Z_Read_Txt ()
    {
    }
	








public static string[][] Load(string resname)
    {
        // Resources.Load returns null when no TextAsset of that name exists, and bin.text then
        // throws.
        TextAsset bin = Resources.Load("csv/" + resname, typeof(TextAsset)) as TextAsset;

        //以\r作为替换，避免\r\n形成空行
        string[] content = bin.text.Replace("\r", string.Empty).Split('\n');
        string[][] rulers = new string[content.Length][];
        for (int i = 0; i < content.Length; i++)
        {
            // An empty line becomes a one-element array, which the loaders test with Length == 1.
            // For example, "a,b\n" yields rows [a,b] and [""].
            rulers[i] = content[i].Split(',');
        }
        return rulers;


    }
 /****************************csv文件配置读取   区域***********************************************/
        /// <summary>
        /// 策划ui_chars 本地数据
        /// </summary>
        /// <returns></returns>
    public static Hashtable LoadUICharsInfo()
    {
        string[][] info = Load("ui-chars");
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < info.Length; i++)
        {
            // The scan ends at the first single-field row, so any rows after a blank line are
            // ignored.
            if (info[i].Length == 1)
            {
                break;
            }

            // Column 1 is the key and column 2 the text; column 0 is not read. Hashtable.Add
            // throws on a repeated key, so keys must be unique.
            string ID = info[i][1].ToString();
            hashtable.Add(ID, info[i][2]);
        }
        return hashtable;
    }
 

      /// <summary>
    /// 装备底数组
    /// </summary>
    /// <returns></returns>
    public static ArrayList LoadBaseEquipList()
    {
        string[][] info = Load("baseEquip");

        // Only the first cell of the table is used, and Z_Tools turns it into the list.
        ArrayList myList = Z_Tools.createStringListFromString(info[0][0]);
        return myList;
    }

    /// <summary>
    /// 策划talkingdataChars 本地数据
    /// </summary>
    /// <returns></returns>
    public static Hashtable LoadTalkingdataCharsInfo()
    {
        string[][] info = Load("talkingdataChars");
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < info.Length; i++)
        {

            if (info[i].Length == 1)
            {
                break;
            }

            string ID = info[i][1].ToString();
            hashtable.Add(ID, info[i][2]);
        }
        return hashtable;
    }

	/// <summary>
    /// 策划loading_prompt 本地数据
    /// </summary>
    /// <returns></returns>
    public static Hashtable LoadLoadingPromptInfo()
    {
        string[][] info = Load("loading_prompt");
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < info.Length; i++)
        {

            // 第一行为注释行
            if (i == 0 || info[i].Length == 1 || string.IsNullOrEmpty(info[i][2]))
            {
                continue;
            }

            // Unlike ui-chars, the key here is column 0. Because this loop uses continue rather
            // than break, blank rows in the middle are skipped instead of ending the read.
            string ID = info[i][0].ToString();
            hashtable.Add(ID, info[i][2]);
        }
        return hashtable;
    }
    /// <summary>
    /// 读取技能动作配置表
    /// </summary>
    public static void useLocalData()
    {
		Debug.LogError("XXX  useLocalData  ");
			ArrayList records = new ArrayList ();

        string[][] info = Load("skillact");
        for (int i = 0; i < info.Length; i++)
        {

            // 前两行为注释行
            if (i < 2 || info[i].Length == 1)
            {
                continue;
            }
            string[] data = info[i];
			Z_Skill_act_data_Info sk = new Z_Skill_act_data_Info();
            // Columns 0 and 1 go through int.Parse, which throws on a non-numeric cell. Columns 2
            // to 4 are kept as strings.
            sk.setID(int.Parse(data[0]));

            sk.setActid(int.Parse(data[1]));
            sk.setFrame_id(data[2]);
            sk.setFrame_action(data[3]);
            sk.setFrame_params(data[4]);
            records.Add(sk);
        }
        // The parsed skill action rows are handed over as one list once the loop finishes.
        Z_Skill_act_data_control.getInstants().useLocalData(records);



		 // A new list keeps the movement records out of the list already passed to the skill
		 // action control.
		 records = new ArrayList ();

        info = Load("moving");
        for (int i = 0; i < info.Length; i++)
        {

            // 前两行为注释行
            if (i < 2 || info[i].Length == 1)
            {
                continue;
            }
            string[] data = info[i];
			Z_Moveing_data_info sk = new Z_Moveing_data_info();
            // Each movement row needs at least ten columns. A shorter row with more than one field
            // throws at the first missing index.
            sk.setMoveid(int.Parse(data[0]));

            sk.setMovekind(int.Parse(data[1]));
			// float.Parse uses the invariant culture, so "0.5" reads the same whatever the
			// device's decimal separator.
			sk.setMovetime(float.Parse(data[2], System.Globalization.CultureInfo.InvariantCulture));
            sk.setMovegoal(int.Parse(data[3]));
            sk.setMymoveing(int.Parse(data[4]));
            sk.setMymovedata(data[5]);
			sk.setBomb(data[6]);
            sk.setPowerx(data[7]);
            sk.setPowery(data[8]);
			 sk.setPowerz(data[9]);
           
           
            records.Add(sk);
        }
        Z_Moveing_data_control.getInstants().useLocalData(records);




    }

	/// <summary>
    /// 策划loading_progress_text 本地数据
    /// </summary>
    /// <returns></returns>
    public static Hashtable LoadLoadingProgressTextInfo()
    {
        string[][] info = Load("loading_progress_text");
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < info.Length; i++)
        {

            // 第一行为注释行
            if (i == 0 || info[i].Length == 1 || string.IsNullOrEmpty(info[i][2]))
            {
                continue;
            }

            string ID = info[i][0].ToString();
            hashtable.Add(ID, info[i][2]);
        }
        return hashtable;
    }

	 /// <summary>
    /// 策划load_baseData_text 本地数据
    /// </summary>
    /// <returns></returns>
    public static Hashtable LoadLoadingBaseDataProgressTextInfo()
    {
        string[][] info = Load("load_baseData_text");
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < info.Length; i++)
        {

            // 第一行为注释行
            if (i == 0 || info[i].Length == 1 || string.IsNullOrEmpty(info[i][1]))
            {
                continue;
            }

            string ID = info[i][0].ToString();
            hashtable.Add(ID, info[i][1]);
        }
        return hashtable;
    }

    public static Hashtable loadMusicConfig(){
        string[][] info = Load("musicConfig");
        Hashtable hashtable = new Hashtable();
        for (int i = 0; i < info.Length; i++)
        {
            // Only rows with exactly two fields are used, so headers or lines with extra commas
            // are skipped silently. Column 0 is the key and column 1 the value.
            if (info[i].Length != 2)
            {
                continue;
            }

            hashtable.Add(info[i][0], info[i][1]);
        }
        return hashtable;
    }

    /// <summary>
    /// 策划name_chars 本地数据
    /// </summary>
    public static Hashtable LoadNameCharsInfo()
    {
        string[][] info = Load("name_chars");
        Hashtable hashtable = new Hashtable();
        ArrayList firstList = new ArrayList();
        ArrayList middleList = new ArrayList();
        ArrayList lastList = new ArrayList();
        for (int i = 0; i < info.Length; i++)
        {
            if (info[i].Length == 1)
            {
                break;
            }

            // Each row can supply a first, middle and last name part in columns 1 to 3. Empty
            // cells are skipped, so the three lists can end up with different lengths.
            string char_1 = info[i][1].ToString();
            if (!string.IsNullOrEmpty(char_1))
            {
                firstList.Add(char_1);
            }

            string char_2 = info[i][2].ToString();
            if (!string.IsNullOrEmpty(char_2))
            {
                middleList.Add(char_2);
            }

            string char_3 = info[i][3].ToString();
            if (!string.IsNullOrEmpty(char_3))
            {
                lastList.Add(char_3);
            }
        }

        // The result always has exactly these three keys, each mapping to an ArrayList of strings.
        hashtable.Add("firstName", firstList);
        hashtable.Add("middleName", middleList);
        hashtable.Add("lastName", lastList);
        return hashtable;
    }

	/// <summary>
	/// 读取对话的dialog_text.csv
	/// </summary>
	/// <returns>The dialog info.</returns>
	public static Hashtable LoadDialogTextInfo()
	{
		string[][] info = Load("dialog_text");
		Hashtable hashtable = new Hashtable();
		for (int i = 0; i < info.Length; i++)
		{
			if (info[i].Length == 1)
			{
				break;
			}
			
			string ID = info[i][1].ToString();
			hashtable.Add(ID, info[i][2]);
		}
		return hashtable;
	}
		/// <summary>
	/// 读取水晶取回时间说明的
	/// </summary>
	/// <returns>The wenhao info.</returns>
	public static Hashtable LoadWenHaoTextInfo()
	{
		string[][] info = Load("wenhao");
		Hashtable hashtable = new Hashtable();
		// The scan starts at row 2, skipping two header rows. It keys by the integer in column 0
		// and stores the whole row array as the value.
		for (int i = 2; i < info.Length; i++)
		{
			if (info[i].Length == 1)
			{
				break;
			}
			
			int ID = int.Parse(info[i][0]);
			hashtable.Add(ID, info[i]);
		}
		return hashtable;
	}
		/// <summary>
	/// 读取境界之原的
	/// </summary>
	/// <returns>The Jingjieziyuan info.</returns>
	public static Hashtable LoadJingjieziyuanTextInfo()
	{
		string[][] info = Load("Jingjieziyuan");
		Hashtable hashtable = new Hashtable();
		for (int i = 2; i < info.Length; i++)
		{
			if (info[i].Length == 1)
			{
				break;
			}
			
			int ID = int.Parse(info[i][0]);
			hashtable.Add(ID, info[i]);
		}
		return hashtable;
	}
	
	/// <summary>
	/// 装备颜色配置表
	/// </summary>
	public static Hashtable LoadEquipCharsTextInfo()
	{
		string[][] info = Load("equip_chars");
		Hashtable hashtable = new Hashtable();
		for (int i = 0; i < info.Length; i++)
		{
			if (info[i].Length == 1)
			{
				break;
			}
			
			// Keys here are ints parsed from column 0, so lookups must use an int, not a string.
			int id = int.Parse (info[i][0]);
			hashtable.Add(id, info[i][1]);
		}
		return hashtable;
	}

	/// <summary>
	/// 本地的聊天频道列表配置读取
	/// </summary>
	public static Hashtable LoadChannelCharsInfo()
	{
		string[][] info = Load("channel_chars_index");
		Hashtable hashtable = new Hashtable();
		for (int i = 0; i < info.Length; i++)
		{
			if (info[i].Length == 1)
			{
				break;
			}
			
			// Same int-keyed layout as equip_chars, mapping column 0 to the text in column 1.
			int id = int.Parse (info[i][0]);
			hashtable.Add(id, info[i][1]);
		}
		return hashtable;
	}
}
