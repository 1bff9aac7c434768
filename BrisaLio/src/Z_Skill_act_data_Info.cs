/*
 * Holds one skill action row: an ID, an actid grouping key, three frame strings, a name and a tupo
 * number. init fills it from a server array, and Z_Skill_act_data_control groups and filters the
 * rows by actid and frame_action.
 */
using Sfs2X.Entities.Data;

public class Z_Skill_act_data_Info
{

	int ID;
	int actid;
	string frame_id;
	string frame_action;
	string frame_params;
	string name;
	int tupo;

	public Z_Skill_act_data_Info ()
	{

	}

	//-------------
	public int getTupo ()
	{
		return this.tupo;
	}		
		//-------------
	public void setTupo (int tupo)
	{
		this.tupo = tupo;
	}		
	public string getName ()
	{
		return this.name;
	}		
		//-------------
	public void setName (string name)
	{
		this.name = name;
	}
		
	//-------------
	public int getID ()
	{
		return this.ID;
	}		
		//-------------
	public void setID (int iD)
	{
		ID = iD;
	}
	
	public int getActid ()
	{
		return this.actid;
	}		
		//-------------
	public void setActid (int actid)
	{
		this.actid = actid;
	}
	
	public string getFrame_id ()
	{
		return this.frame_id;
	}		
		//-------------
	public void setFrame_id (string frame_id)
	{
		this.frame_id = frame_id;
	}
	
	public string getFrame_action ()
	{
		return this.frame_action;
	}		
		//-------------
	public void setFrame_action (string frame_action)
	{
		this.frame_action = frame_action;
	}
	
	public string getFrame_params ()
	{
		return this.frame_params;
	}		
		//-------------
	public void setFrame_params (string frame_params)
	{
		this.frame_params = frame_params;
	}
	
	//-------------
	
	
	public int init (ISFSArray sfsa, int index)
	{
		// Reads seven values in order (ID, actid, frame_id, frame_action, frame_params, name,
		// tupo) and returns index + 7 so the caller can chain the next row. Until this runs, the
		// string fields are null.
		setID (sfsa.GetInt (index++));

		setActid (sfsa.GetInt (index++));

		setFrame_id (sfsa.GetUtfString (index++));

		setFrame_action (sfsa.GetUtfString (index++));
		setFrame_params (sfsa.GetUtfString (index++));
		setName (sfsa.GetUtfString (index++));
		setTupo (sfsa.GetInt (index++));
		return index;
	}
}
