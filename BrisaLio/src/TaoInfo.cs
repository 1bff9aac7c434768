/*
 * Turns a set-bonus record into a parsed effect and a display string. Init reads the record's
 * first attribute string as floats: the first value is the effect type, and up to four more go
 * into value1 to value4 depending on that type, along with the record's cooldown. GetTaoInfoStr
 * then picks a localized template by type and sub-type and fills its placeholders with those
 * values or with names looked up in state, bullet, skill or monster data. Types 1 and 7 go through
 * GetBaseStr, which builds an attribute label from Const.equipchars_text followed by the bonus.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/// <summary>
/// tao_cd and max_tao_cd are public fields that Init sets together; no other code in this class
/// changes them.
/// </summary>
public class TaoInfo{

    private int type;
	private float value1;
	private float value2;
	private float value3;
	private float value4;

    public Taozhuang tz;
    public float tao_cd;
    public float max_tao_cd;
	/// <summary>
	/// Leaves type at 0, for which GetTaoInfoStr returns null.
	/// </summary>
	public TaoInfo()
	{	
	}

    /// <summary>
    /// A first attribute string of "0" skips Init, so type stays 0, no value is parsed and both
    /// cooldown fields stay 0.
    /// </summary>
    public TaoInfo(Taozhuang tz)
    {
        this.tz = tz;
        string value = tz.getTaoshuxing1();
        if (!value.Equals("0"))
        {
            Init(tz);
        }
    }

    public void Init(Taozhuang tz)
    {
        this.tz = tz;
        string value = tz.getTaoshuxing1();

        // The cooldown comes from the record's second condition value and is reset to full on
        // every Init.
        max_tao_cd = tz.getTaocondition2();
        tao_cd = max_tao_cd;

        float[] array = Z_Tools.SplitStringToFloatArray(value);
        // E.g. an array of [1, 3, 50] gives type 1, value1 3 and value2 50.
        type = (int)array[0];
        // Types 1, 7, 8, 9 and 10 take two parameters; a wrong length is only logged with the set
        // id, and the indexing still runs, so an array shorter than three entries throws.
        if (type == 1 || type == 7 || type == 8 || type == 9 || type == 10)
        {
            if (array.Length != 3)
                Debug.Log("tz.getTaoid():" + tz.getTaoid());
            value1 = array[1];
            value2 = array[2];
        }
        else if (type == 5 || type == 6 || type == 2 || type == 3 || type == 4)
        {
            // Types 2 to 6 take three parameters; any type not listed in either branch leaves
            // every value unchanged.
            if (array.Length != 4)
                Debug.Log("tz.getTaoid():" + tz.getTaoid());
            value1 = array[1];
            value2 = array[2];
            value3 = array[3];
            // value4 is read only when the array has exactly five entries; otherwise it keeps its
            // earlier value.
            if (type == 5 || type == 6)
            {
                if (array.Length != 5)
                    return;
                value4 = array[4];
            }
        }
    }

    public string GetTaoInfoStr()
    {
        // Starts as null, so type 0, unknown types and unknown sub-types all return null.
        string str = null;
        if (type == 0)
        {

        }
        else if (type == 1 || type == 7)
        {
            str = GetBaseStr();
        }
        else if (type == 2)
        {
            // Types 2, 3 and 4 differ only in their template: value2 and value3 are truncated to a
            // state id and level, and that state's name replaces "XX". The lookup must succeed,
            // because its result is dereferenced.
            string format = Z_Tools.ui_chars_get("taozhuangshuxingtip2");
            int state_id = (int)value2;
            int state_level = (int)value3;
            Z_State_data_info state_2 = Z_State_data_control.getInstants().GetDataByIDandLv(state_id, state_level);
            string state_name = state_2.getStatename();
            str = format.Replace("XX" , state_name);
        }
        else if (type == 3)
        {
            string format = Z_Tools.ui_chars_get("taozhuangshuxingtip3");
            int state_id = (int)value2;
            int state_level = (int)value3;
            Z_State_data_info state_2 = Z_State_data_control.getInstants().GetDataByIDandLv(state_id, state_level);
            string state_name = state_2.getStatename();
            str = format.Replace("XX", state_name);
        }
        else if (type == 4)
        {
            string format = Z_Tools.ui_chars_get("taozhuangshuxingtip4");
            int state_id = (int)value2;
            int state_level = (int)value3;
            Z_State_data_info state_2 = Z_State_data_control.getInstants().GetDataByIDandLv(state_id, state_level);
            string state_name = state_2.getStatename();
            str = format.Replace("XX", state_name);
        }
        else if(type == 5)
        {
            // For type 5, value2 picks the template: 1 fills XX and YY with value3 and value4 as
            // numbers, 2 fills XX with value3, 3 uses the first part of a bullet name and 4 a
            // monster name; e.g. value2 1, value3 20 and value4 5 replace XX with "20" and YY with
            // "5".
            if ((int)value2 == 1)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip51");
                string d = value3.ToString();
                string name = value4.ToString();
                str = format.Replace("XX",d);
                str = str.Replace("YY",name);
            }
            else if ((int)value2 == 2)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip52");
                string name = value3.ToString();
                str = format.Replace("XX", name);
            }
            else if ((int)value2 == 3)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip53");
                int bullet_id = (int)value3;
                Z_Skill_bullet_data_Info bullet = Z_Skill_bullet_data_control.getInstants().GetDataByID(bullet_id);
                string[] arry = Z_Tools.SplitStringToArray(bullet.getBulletname());
                string name = arry[0];
                str = format.Replace("XX", name);
            }
            else if ((int)value2 == 4)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip54");
                int monster_id = (int)value3;
                string name = Monster_Info_Data_control.getInstants().GetMonsterNameByID(monster_id);
                str = format.Replace("XX", name);
            }
        }
        else if (type == 6)
        {
            // Type 6 follows the same sub-type rules as type 5 but uses the tip6x templates.
            if ((int)value2 == 1)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip61");
                string d = value3.ToString();
                string name = value4.ToString();
                str = format.Replace("XX", d);
                str = str.Replace("YY", name);
            }
            else if ((int)value2 == 2)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip62");
                string name = value3.ToString();
                str = format.Replace("XX", name);
            }
            else if ((int)value2 == 3)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip63");
                int bullet_id = (int)value3;
                Z_Skill_bullet_data_Info bullet = Z_Skill_bullet_data_control.getInstants().GetDataByID(bullet_id);
                string[] arry = Z_Tools.SplitStringToArray(bullet.getBulletname());
                string name = arry[0];
                str = format.Replace("XX", name);
            }
            else if ((int)value2 == 4)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip64");
                int monster_id = (int)value3;
                string name = Monster_Info_Data_control.getInstants().GetMonsterNameByID(monster_id);
                str = format.Replace("XX", name);
            }
        }
        else if (type == 8)
        {
            string format = Z_Tools.ui_chars_get("taozhuangshuxingtip8");
            // value1 is a skill id looked up at level 1 for its name, and value2 then replaces
            // every "Y" left in the string after XX is filled.
            int skill_id = (int)value1;
            Z_Skill_main_data_Info skill = Z_Skill_main_data_control.getInstants().GetDataByActeditor_lv(skill_id,1);
            string name = skill.getSkillname();
            str = format.Replace("XX",name);
            str = str.Replace("Y",value2.ToString());
        }
        else if (type == 9)
        {
            //改变伤害
            if ((int)value1 == 1)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip91");
                string x = value2.ToString();
                str = format.Replace("XX", x);
             
            }
            else if ((int)value1 == 2)
            {
                string format = Z_Tools.ui_chars_get("taozhuangshuxingtip92");
                string n = value2.ToString();
                str = format.Replace("XX", n);
            }
        }
        else if (type == 10)
        {
            // Here value1 alone is a bullet id, and the name shown is the first element of its
            // split bullet name.
            int bullet_id = (int)value1;
            Z_Skill_bullet_data_Info bullet = Z_Skill_bullet_data_control.getInstants().GetDataByID(bullet_id);
            string format = Z_Tools.ui_chars_get("taozhuangshuxingtip100");
            string[] arry = Z_Tools.SplitStringToArray(bullet.getBulletname());
            string name = arry[0];
            str = format.Replace("XX", name);
        }

        return str; 
    }

    /// <summary>
    /// Maps value1 to a label in Const.equipchars_text and appends "+" and value2. The mapping is
    /// not sequential: type 1 with value1 2 and value2 30 gives equipchars_text[2] + "+30", while
    /// value1 1 uses index 0. Unmatched types or values return an empty string rather than null.
    /// </summary>
    public string GetBaseStr()
    {
        string str = string.Empty;
        if (type == 1)
        {
            if (value1 == 1)
            {
                str = Const.equipchars_text[0] + "+" + value2;
            }
            else if (value1 == 2)
            {
                str = Const.equipchars_text[2] + "+" + value2;
            }
            else if (value1 == 3)
            {
                str = Const.equipchars_text[3] + "+" + value2;
            }
            else if (value1 == 4)
            {
                str = Const.equipchars_text[4] + "+" + value2;
            }
            else if (value1 == 5)
            {
                str = Const.equipchars_text[7] + "+" + value2;
            }
            else if (value1 == 6)
            {
                str = Const.equipchars_text[8] + "+" + value2;
            }
            else if (value1 == 7)
            {
                str = Const.equipchars_text[9] + "+" + value2;
            }
            else if (value1 == 8)
            {
                str = Const.equipchars_text[10] + "+" + value2;
            }
            else if (value1 == 9)
            {
                str = Const.equipchars_text[11] + "+" + value2;
            }
            else if (value1 == 10)
            {
                str = Const.equipchars_text[12] + "+" + value2;
            }
            else if (value1 == 11) {
                str = Const.equipchars_text[13] + "+" + value2;
            }
            //qianli
            else if (value1 == 12) {
                str = Const.equipchars_text[15] + "+" + value2;
            }
            //huifuhaixushanghai
            else if (value1 == 13) {
                str = Const.equipchars_text[16] + "+" + value2;
            }
            //PVP回复伤害
            else if (value1 == 14)
            {
                str = Const.equipchars_text[17] + "+" + value2;
            }
            //PVP吸血
            else if (value1 == 15)
            {
                str = Const.equipchars_text[18] + "+" + value2;
            }
            //PVP加血上限
            else if (value1 == 16)
            {
                str = Const.equipchars_text[20] + "+" + value2;
            }
            //boss wudijianmianlv
            else if (value1 == 17)
            {
                str = Const.equipchars_text[21] + "+" + value2;
            }
        }
        else if (type == 7)
        {
            // Type 7 uses its own index set, so value1 1 maps to index 1 and value1 2 to index 22.
            if (value1 == 1)
            {
                str = Const.equipchars_text[1] + "+" + value2;
            }
            else if (value1 == 2)
            {
                str = Const.equipchars_text[22] + "+" + value2;
            }
            else if (value1 == 3)
            {
                str = Const.equipchars_text[6] + "+" + value2;
            }
            else if (value1 == 4)
            {
                str = Const.equipchars_text[5] + "+" + value2;
            }
            else if (value1 == 5)
            {
                str = Const.equipchars_text[23] + "+" + value2;
            }
            else if (value1 == 6)
            {
                str = Const.equipchars_text[24] + "+" + value2;
            }
            else if (value1 == 7)
            {
                str = Const.equipchars_text[14] + "+" + value2;
            }
        }
        return str;
    }


    public int getType()
    {
        return type;
    }

    /// <summary>
    /// The setters change fields directly; they do not run Init again or touch the cooldown.
    /// </summary>
    public void setType(int type)
    {
        this.type = type;
    }

    public float getValue1()
    {
        return value1;
    }

    public void setValue1(float value1)
    {
        this.value1 = value1;
    }

    public float getValue2()
    {
        return value2;
    }

    public void setValue2(float value2)
    {
        this.value2 = value2;
    }

    public float getValue3()
    {
        return value3;
    }

    public void setValue3(float value3)
    {
        this.value3 = value3;
    }

    public float getValue4()
    {
        return value4;
    }

    public void setValue4(float value4)
    {
        this.value4 = value4;
    }
}
