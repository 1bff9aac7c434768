/*
 * Tracks one target's hatred toward an enemy as a lasting value plus a temporary bonus that has
 * its own countdown. UpdateHatred is called each frame. It counts how long the total has stayed at
 * zero and drops the bonus when its countdown runs out. It also decays the lasting value by a
 * speed that is recomputed from that value after every change. Init must run before this so the
 * decay divisor and id are set.
 */
using UnityEngine;


public class Z_Enemy_Hatred
{
	private string p_id;
	private float num = 0;//仇恨值引用的类型为float
	private float clear_time = 0f;//清除仇恨值的时间显示
	//实时的数据结构
	private float temp_num = 0;
	private float temp_time = 0;
	//计算属性
	private int auto_cut_times;
	private float auto_cut_speed;
	public Z_Collider_Manager collider_manager;
	private float dis_to_target = 0F;
	private float clear_max_time = 5f;
	
	public Z_Enemy_Hatred()
	{
	}
	
	//初始化
	public void Init(int m_auto_cut_times,Z_Collider_Manager m_collider_manager)
	{
		collider_manager = m_collider_manager;
		auto_cut_times = m_auto_cut_times;
		setAuto_cut_speed();
		setP_id(collider_manager.p_id);
	}

	public float getDisToTarget()
	{
		return dis_to_target;
	}

	public void setDisToTarget(float dis)
	{
		dis_to_target = dis;
	}

	public void UpdateHatred()
	{
		//计算清除时间
		if(getTotal_num() <= 0)
		{
			clear_time += Time.deltaTime;
		}
		else
		{
			clear_time = 0;
		}

		//计算临时仇恨持续时间
		if (temp_time > 0)
		{
			temp_time -= Time.deltaTime;
		}
		else
		{
			// The bonus is dropped once the countdown is used up, and a countdown that went below
			// zero is reset to zero.
			temp_num = 0;
			temp_time = 0;
		}

		//自动减少
		Add_num(- auto_cut_speed);
	}

	public void setAuto_cut_speed()
	{
		// The speed is num divided by auto_cut_times and is recomputed after each Add_num, so
		// decay is proportional. For example, with a divisor of 10, num 100 drops to 90 and then
		// to 81, shrinking toward zero rather than by a fixed step.
		auto_cut_speed = this.getNum() / auto_cut_times;
	}
	public string getP_id ()
	{
		return p_id;
	}
	public void setP_id (string p_id)
	{
		this.p_id = p_id;
	}
	public float getNum ()
	{
		return num;
	}
	public void setNum (float num)
	{
		this.num = num;
	}
	public void Add_num(float add_num)
	{
		num += add_num;
		// The clamp stops decay or a negative addition from leaving a negative value.
		if(num <= 0)
		{
			num = 0;
		}
		//时时计算自动消除速度
		setAuto_cut_speed();
	}

	public float getTotal_num()
	{
		return getNum () + getTemp_num ();
	}
	public float getClear_time ()
	{
		return clear_time;
	}
	public void setClear_time (float clear_time)
	{
		this.clear_time = clear_time;
	}
	public float getClear_max_time ()
	{
		return clear_max_time;
	}

	public float getTemp_num()
	{
		return temp_num;
	}
	public void setTemp_num(float temp_num)
	{
		this.temp_num = temp_num;
	}
	public void AddTemp_num(float add_num)
	{
		temp_num += add_num;
	}
	public float getTemp_time()
	{
		return temp_time;
	}
	public void setTemp_time(float temp_time)
	{
		this.temp_time = temp_time;
	}
	public void AddTemp_time(float add_num)
	{
		temp_time += add_num;
	}
}
