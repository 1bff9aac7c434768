/*
 * Describes one monster: resource and icon names, a display name, a numeric type code kept as
 * text, type ints, drop-table IDs and ranges kept as strings, and a sound name. `init` fills all
 * 27 fields from consecutive `ISFSArray` slots and returns the next index for the caller's loop.
 * `getName` returns the stored name and, depending on the type code, appends a localised suffix.
 * Every other accessor just wraps its field.
 */
using Sfs2X.Entities.Data;


public class Monster_Info_Data
{
    
	/// <summary>
	/// `ID` is the key for the ID lookups in `Monster_Info_Data_control`.
	/// </summary>
	public int ID;
	public string resource_name;
	public string icon_name;
	public string name;
	/// <summary>
	/// `spirit_type` is kept as a string but must hold a base-10 integer. `getName` passes it to
	/// `int.Parse`, which throws on text that is not a number.
	/// </summary>
	public string spirit_type;
    
	public string related_animation;
	public int initial_defense_type;
	public int initial_state;
	public int initial_camp;
	public string model_ID;
	public int goods_ID;
	public int attribute_ID;
	public string event_ID;
	public int exp;
    
	/// <summary>
	/// The ranges are stored as received strings. Nothing in this class parses them.
	/// </summary>
	public string viewRange;
	public string hatredRange;
	public int hatredID;
    
	/// <summary>
	/// The drop fields are strings. `Monster_Info_Data_control` matches `output_common` and
	/// `output_individuality` by exact string equality against an int's `ToString()`.
	/// </summary>
	public string gold_output;
	public string output_common;
	public string output_individuality;
	public string output_world;
    
	/// <summary>
	/// `Monster_Info_Data_control.GetMonsterNameByKind` searches on `enemy_kind`.
	/// </summary>
	public int enemy_kind;
	public int enemy_type;
	public int enemy_size;
    public int hundiaoluo;
    public int guanghuan;

    /// <summary>
    /// `sound` is the last slot of each record, read after `guanghuan`.
    /// </summary>
    public string sound;
    public string getSound()
    {
        return sound;
    }
    public void setSound(string sound)
    {
        this.sound = sound;
    }
    public int getGuanghuan()
    {
        return guanghuan;
    }
    public void setGuanghuan(int guanghuan)
    {
        this.guanghuan = guanghuan;
    }
    public string getRelated_animation()
    {
        return related_animation;
    }
    public void setRelated_animation(string related_animation)
    {
        this.related_animation = related_animation;
    }
    public int getHundiaoluo()
    {
        return hundiaoluo;
    }
    public void setHundiaoluo(int hundiaoluo)
    {
        this.hundiaoluo = hundiaoluo;
    }
    public int getenemy_kind()
    {
        return enemy_kind;
    }

    public void setenemy_kind(int enemy_kind)
    {
        this.enemy_kind = enemy_kind;
    }

    public string getGold_output()
    {
        return gold_output;
    }

    public void setGold_output(string gold_output)
    {
        this.gold_output = gold_output;
    }

    public string getOutput_common()
    {
        return output_common;
    }

    public void setOutput_common(string output_common)
    {
        this.output_common = output_common;
    }

    public string getOutput_individuality()
    {
        return output_individuality;
    }

    public void setOutput_individuality(string output_individuality)
    {
        this.output_individuality = output_individuality;
    }

    public string getOutput_world()
    {
        return output_world;
    }

    public void setOutput_world(string output_world)
    {
        this.output_world = output_world;
    }

    public string getViewRange()
    {
        return viewRange;
    }

    public void setViewRange(string viewRange)
    {
        this.viewRange = viewRange;
    }

    public string getHatredRange()
    {
        return hatredRange;
    }

    public void setHatredRange(string hatredRange)
    {
        this.hatredRange = hatredRange;
    }

    public int getHatredID()
    {
        return hatredID;
    }

    public void setHatredID(int hatredID)
    {
        this.hatredID = hatredID;
    }

    public int getID()
    {
        return ID;
    }

    public void setID(int iD)
    {
        ID = iD;
    }

    public string getResource_name()
    {
        return resource_name;
    }

    public void setResource_name(string resource_name)
    {
        this.resource_name = resource_name;
    }

    public string getIcon_name()
    {
        return icon_name;
    }

    public void setIcon_name(string icon_name)
    {
        this.icon_name = icon_name;
    }

    /// <summary>
    /// Builds the display name on every call. The stored `name` is never changed.
    /// </summary>
    public string getName()
    {
        string out_name = name;

        // `int.Parse` runs on every call. A null or non-numeric `spirit_type` throws here, before
        // any name is returned.
        int nscolor = int.Parse(spirit_type);

        // Integer division drops the last digit. For example, "1023" becomes 1023 / 10 = 102,
        // which picks the "jingying" branch. Codes 101x and 105x, and any code matching no branch,
        // return the bare name.
        if (nscolor / 10 == 101)
        {
        }
        else if (nscolor / 10 == 102)
        {
            // The suffix text comes from `Z_Tools.ui_chars_get` with this key and is appended
            // straight after the name.
            out_name += Z_Tools.ui_chars_get("jingying");
        }
        else if (nscolor / 10 == 103)
        {
            out_name += Z_Tools.ui_chars_get("lingzhu");
        }
        else if (nscolor / 10 == 104)
        {
            out_name += Z_Tools.ui_chars_get("toumu");
        }
        else if (nscolor / 10 == 105)
        {
        }

        // `Monster_Info_Data_control` returns this decorated value from both of its name lookups.
        return out_name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public string getSpirit_type()
    {
        return spirit_type;
    }

    public void setSpirit_type(string spirit_type)
    {
        this.spirit_type = spirit_type;
    }

    public int getInitial_defense_type()
    {
        return initial_defense_type;
    }

    public void setInitial_defense_type(int initial_defense_type)
    {
        this.initial_defense_type = initial_defense_type;
    }

    public int getInitial_state()
    {
        return initial_state;
    }

    public void setInitial_state(int initial_state)
    {
        this.initial_state = initial_state;
    }

    public int getInitial_camp()
    {
        return initial_camp;
    }

    public void setInitial_camp(int initial_camp)
    {
        this.initial_camp = initial_camp;
    }

    public string getModel_ID()
    {
        return model_ID;
    }

    public void setModel_ID(string model_ID)
    {
        this.model_ID = model_ID;
    }

    public int getGoods_ID()
    {
        return goods_ID;
    }

    public void setGoods_ID(int goods_ID)
    {
        this.goods_ID = goods_ID;
    }

    public int getAttribute_ID()
    {
        return attribute_ID;
    }

    public void setAttribute_ID(int attribute_ID)
    {
        this.attribute_ID = attribute_ID;
    }

    public string getEvent_ID()
    {
        return event_ID;
    }

    public void setEvent_ID(string event_ID)
    {
        this.event_ID = event_ID;
    }

    public int getExp()
    {
        return exp;
    }

    public void setExp(int exp)
    {
        this.exp = exp;
    }

    public int getEnemy_type()
    {
        return enemy_type;
    }

    public void setEnemy_type(int enemy_type)
    {
        this.enemy_type = enemy_type;
    }

    public int getEnemy_size()
    {
        return enemy_size;
    }

    public void setEnemy_size(int enemy_size)
    {
        this.enemy_size = enemy_size;
    }

	//
	// 此方法用来初始化数据，按实际字段顺序传入对应数组的下标赋值，返回下次对应数组的下标
	//
	public int init(ISFSArray  sfsa, int index)
	{

		// Reads 27 consecutive slots: ints and UTF strings in the order of the setters below. The
		// getter used at each position must match the type stored there. For example, with index 1
		// the record uses slots 1 through 27, and the method returns 28.
		setID(sfsa.GetInt( index ++ ));
		setResource_name(sfsa.GetUtfString( index ++ ));
		setIcon_name(sfsa.GetUtfString( index ++ ));
		// The raw name is stored. Only `getName` adds a suffix.
		setName(sfsa.GetUtfString( index ++ ));
		setSpirit_type(sfsa.GetUtfString( index ++ ));
		setRelated_animation(sfsa.GetUtfString( index ++ ));
		setInitial_defense_type(sfsa.GetInt( index ++ ));
		setInitial_state(sfsa.GetInt( index ++ ));
		setInitial_camp(sfsa.GetInt( index ++ ));
		setModel_ID(sfsa.GetUtfString( index ++ ));
		setGoods_ID(sfsa.GetInt( index ++ ));
		setAttribute_ID(sfsa.GetInt( index ++ ));
		setEvent_ID(sfsa.GetUtfString( index ++ ));
		setExp(sfsa.GetInt( index ++ ));
		setViewRange(sfsa.GetUtfString( index ++ ));
		setHatredRange(sfsa.GetUtfString( index ++ ));
		setHatredID(sfsa.GetInt( index ++ ));
		setGold_output(sfsa.GetUtfString( index ++ ));
		setOutput_common(sfsa.GetUtfString( index ++ ));
		setOutput_individuality(sfsa.GetUtfString( index ++ ));
		setOutput_world(sfsa.GetUtfString( index ++ ));
		setenemy_kind(sfsa.GetInt( index ++ ));
		setEnemy_type(sfsa.GetInt( index ++ ));
		setEnemy_size(sfsa.GetInt( index ++ ));
        // `hundiaoluo` and `guanghuan` come after `enemy_size`, and before `sound`.
        setHundiaoluo(sfsa.GetInt(index++));
        setGuanghuan(sfsa.GetInt(index++));


        setSound(sfsa.GetUtfString(index++));

		// The returned index is where the next record begins.
		return index;
    }

}
