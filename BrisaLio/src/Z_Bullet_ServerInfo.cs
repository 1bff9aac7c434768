/*
 * Holds one bullet's spawn state and its attacker's combat stats, so the bullet can be sent
 * between peers through SmartFoxServer. The full constructor fills it from live game objects, and
 * send then writes every field into an ISFSArray in a fixed order. On the receiving side, the
 * empty constructor makes a blank instance, and GetData reads the same entries back by position.
 * The write order in send is the whole wire format, so send and GetData must list the fields in
 * exactly the same order.
 */
using UnityEngine;

using Sfs2X.Entities.Data;
using Sfs2X;
using Sfs2X.Entities;

public class Z_Bullet_ServerInfo{

	/// <summary>
	/// Id of the collider that owns this bullet, taken from the parent collider manager's p_id.
	/// </summary>
	private string father_pid;//绑定父物体id

	/// <summary>
	/// The bullet's own id, taken from the p_id of its own collider manager.
	/// </summary>
	private string my_pid;//自己的id


	private int direction;

	/// <summary>
	/// Holds only the numeric id from the skill bullet data, not the data object, so the receiver
	/// has to resolve the data from this id.
	/// </summary>
	private int bullet_data_id;


	private UnityEngine.Vector3 start_pos;

	private UnityEngine.Vector3 offset_pos;

	private UnityEngine.Vector3 start_size;

	private int m_team;


	private float attacke_damage;//攻击力
    private float attacker_nu;//怒气点
    private float attacker_wsdef;//定身抗性
    private float attacker_truedamage;//真实伤害
    private float attacker_defdamage;//防御伤害-目标防御力
    private float attacker_crt;//暴击概率
    private float attacker_crt1;//暴击伤害
    private float attacker_hit;//命中
    private float attacker_lv;//等级

    /// <summary>
    /// Used on the receiving side: the strings stay null and the vectors and numbers stay zero
    /// until GetData fills them.
    /// </summary>
    public Z_Bullet_ServerInfo(){

	}

	/// <summary>
	/// Both managers and m_data are dereferenced at once, so passing a null for any of them throws
	/// before any field is set. The other arguments are stored unchanged.
	/// </summary>
	public Z_Bullet_ServerInfo(Z_Bullet_MonoManager mono_manager, Z_Collider_Manager father_collider_manager,int direction,Z_Skill_bullet_data_Info m_data
		,Vector3 start_pos,Vector3 m_offset_pos,Vector3 start_size,int m_team,
		float attacke_damage,float attacker_nu,float attacker_wsdef,float attacker_truedamage,
		float attacker_defdamage,float attacker_crt,float attacker_crt1,float attacker_hit,
		float attacker_lv){
			father_pid=father_collider_manager.p_id;

			my_pid=mono_manager.collider_manager.p_id;

			this.direction=direction;

			this.bullet_data_id=m_data.getID();

			this.start_pos=start_pos;

			offset_pos=m_offset_pos;

			this.start_size=start_size;

			this.m_team=m_team;

			this.attacke_damage=attacke_damage;//攻击力

			this.attacker_nu =attacker_nu;//怒气点

			this.attacker_wsdef=attacker_wsdef;//定身抗性

			this.attacker_truedamage=attacker_truedamage;//真实伤害

			this.attacker_defdamage=attacker_defdamage;//防御伤害-目标防御力

			this.attacker_crt=attacker_crt;//暴击概率

			this.attacker_crt1=attacker_crt1;//暴击伤害

			this.attacker_hit=attacker_hit;//命中

			this.attacker_lv=attacker_lv;//等级

	}


    /// <summary>
    /// The setters below are the ones GetData calls to store the values it decodes.
    /// </summary>
    public string getMy_pid()
    {
        return my_pid;
    }

    public void setMy_pid(string my_pid)
    {
        this.my_pid = my_pid;
    }

    public string getFather_pid()
    {
        return father_pid;
    }

    public void setFather_pid(string father_pid)
    {
        this.father_pid = father_pid;
    }

    public int getDirection()
    {
        return direction;
    }

    public void setDirection(int direction)
    {
        this.direction = direction;
    }

    public int getBullet_data_id()
    {
        return bullet_data_id;
    }

    public void setBullet_data_id(int bullet_data_id)
    {
        this.bullet_data_id = bullet_data_id;
    }

    public Vector3 getStart_pos()
    {
        return start_pos;
    }

    public void setStart_pos(Vector3 start_pos)
    {
        this.start_pos = start_pos;
    }

    public Vector3 getOffset_pos()
    {
        return offset_pos;
    }

    public void setOffset_pos(Vector3 offset_pos)
    {
        this.offset_pos = offset_pos;
    }

    public Vector3 getStart_size()
    {
        return start_size;
    }

    public void setStart_size(Vector3 start_size)
    {
        this.start_size = start_size;
    }

    public int getM_team()
    {
        return m_team;
    }

    public void setM_team(int m_team)
    {
        this.m_team = m_team;
    }

    public float getAttacke_damage()
    {
        return attacke_damage;
    }

    public void setAttacke_damage(float attacke_damage)
    {
        this.attacke_damage = attacke_damage;
    }

    public float getAttacker_nu()
    {
        return attacker_nu;
    }

    public void setAttacker_nu(float attacker_nu)
    {
        this.attacker_nu = attacker_nu;
    }

    public float getAttacker_wsdef()
    {
        return attacker_wsdef;
    }

    public void setAttacker_wsdef(float attacker_wsdef)
    {
        this.attacker_wsdef = attacker_wsdef;
    }

    public float getAttacker_truedamage()
    {
        return attacker_truedamage;
    }

    public void setAttacker_truedamage(float attacker_truedamage)
    {
        this.attacker_truedamage = attacker_truedamage;
    }

    public float getAttacker_defdamage()
    {
        return attacker_defdamage;
    }

    public void setAttacker_defdamage(float attacker_defdamage)
    {
        this.attacker_defdamage = attacker_defdamage;
    }

    public float getAttacker_crt()
    {
        return attacker_crt;
    }

    public void setAttacker_crt(float attacker_crt)
    {
        this.attacker_crt = attacker_crt;
    }

    public float getAttacker_crt1()
    {
        return attacker_crt1;
    }

    public void setAttacker_crt1(float attacker_crt1)
    {
        this.attacker_crt1 = attacker_crt1;
    }

    public float getAttacker_hit()
    {
        return attacker_hit;
    }

    public void setAttacker_hit(float attacker_hit)
    {
        this.attacker_hit = attacker_hit;
    }

    public float getAttacker_lv()
    {
        return attacker_lv;
    }

    public void setAttacker_lv(float attacker_lv)
    {
        this.attacker_lv = attacker_lv;
    }

    /**
	 * 发送
	 * */
    public void send(ISFSArray sfsa){
		//子弹关联主角对象pid
		sfsa.AddUtfString(father_pid);

		//子弹自己的id
		sfsa.AddUtfString(my_pid);

		//方向

		sfsa.AddInt(direction);

		// The entry order so far is father id at index 0, own id at 1, direction at 2 and bullet
		// data id at 3.
		sfsa.AddInt(bullet_data_id);
		

		// Each Vector3 goes out as three separate floats in x, y, z order: start_pos takes indices
		// 4 to 6, offset_pos 7 to 9 and start_size 10 to 12.
		sfsa.AddFloat(start_pos.x);
		
		sfsa.AddFloat(start_pos.y);
		
		sfsa.AddFloat(start_pos.z);
		

		sfsa.AddFloat(offset_pos.x);
		
		sfsa.AddFloat(offset_pos.y);
		

		sfsa.AddFloat(offset_pos.z);


		sfsa.AddFloat(start_size.x);
		
		sfsa.AddFloat(start_size.y);
		sfsa.AddFloat(start_size.z);


		// The team goes at index 13, between the vectors and the stats.
		sfsa.AddInt(m_team);



        // The nine attacker stats take indices 14 to 22, so one bullet adds 23 entries in total.
        sfsa.AddFloat(attacke_damage);//攻击力

		sfsa.AddFloat(attacker_nu );//怒气点

		sfsa.AddFloat( attacker_wsdef);//定身抗性

		sfsa.AddFloat(attacker_truedamage);//真实伤害

		sfsa.AddFloat(attacker_defdamage);//防御伤害-目标防御力

		sfsa.AddFloat(attacker_crt);//暴击概率

		sfsa.AddFloat(attacker_crt1);//暴击伤害

		sfsa.AddFloat(attacker_hit);//命中

		sfsa.AddFloat(attacker_lv);//等级


	}


	/// <summary>
	/// num starts at 0, so this assumes the bullet's record begins at the first entry of sfsa.
	/// Adding, removing or reordering a field here without the same change in send shifts every
	/// later index.
	/// </summary>
	public void GetData(ISFSArray sfsa){
        int num = 0;
		setFather_pid (sfsa.GetUtfString (num++));

		setMy_pid(sfsa.GetUtfString (num++));

		setDirection( sfsa.GetInt(num++));

		setBullet_data_id( sfsa.GetInt(num++));

        // Three floats are read in a row and rebuilt as one Vector3, matching the x, y, z order
        // written by send.
        float start_posX = sfsa.GetFloat(num++);

		float start_posY = sfsa.GetFloat(num++);

		float start_posZ = sfsa.GetFloat(num++);

		setStart_pos( new Vector3(start_posX,start_posY,start_posZ));


		float offsetX = sfsa.GetFloat(num++);

		float offsetY = sfsa.GetFloat(num++);

		float offsetZ = sfsa.GetFloat(num++);

		setOffset_pos( new Vector3(offsetX,offsetY,offsetZ));


		float startsizeX = sfsa.GetFloat(num++);

		float startsizeY = sfsa.GetFloat(num++);

		float startsizeZ = sfsa.GetFloat(num++);

		setStart_size(new Vector3(startsizeX,startsizeY,startsizeZ));

		// Index 13 must be read with GetInt, because send wrote it with AddInt. A mismatched
		// getter would not return the team value.
		setM_team(sfsa.GetInt(num++));

        // The stats are assigned to the fields directly instead of through their setters, which
        // stores the same values.
        attacke_damage = sfsa.GetFloat(num++);//攻击力

		attacker_nu = sfsa.GetFloat(num++);//怒气点

		attacker_wsdef = sfsa.GetFloat(num++);//定身抗性

		attacker_truedamage = sfsa.GetFloat(num++);//真实伤害

		attacker_defdamage = sfsa.GetFloat(num++);//防御伤害-目标防御力

		attacker_crt = sfsa.GetFloat(num++);//暴击概率

		attacker_crt1 = sfsa.GetFloat(num++);//暴击伤害

		attacker_hit = sfsa.GetFloat(num++);//命中

		attacker_lv = sfsa.GetFloat(num++);//等级
    }
}
