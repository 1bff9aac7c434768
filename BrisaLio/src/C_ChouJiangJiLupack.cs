/*
 * Animates one prize row. show builds the label text and works out two target heights from the
 * item count. After setshow, Update moves the row up to the handoff height and tells the manager
 * to start the next row. It then keeps moving the row to the end height and asks the manager to
 * take it back.
 */
using UnityEngine;

public class C_ChouJiangJiLupack : MonoBehaviour 
{
	public UILabel m_showlabel;
	public C_ChouJiangJiLuData m_data;
	private Vector3 m_endposition;
	private Vector3 m_nexposition;
	private bool m_isshow;
	private bool m_isend;
	public float m_speed=100f;
	// Use this for initialization
	void Start () 
	{
		
	}
	// Update is called once per frame
	void Update () 
	{
		// MoveTowards never overshoots, so the exact equality test is reached on arrival. Handoff
		// and exit then run in the same frame sequence without a pause.
		if(m_isshow&&m_nexposition!=transform.localPosition)
		{
			transform.localPosition=Vector3.MoveTowards(transform.localPosition,
				m_nexposition,Time.deltaTime*m_speed);
		}
		else if(m_isshow&&m_nexposition==transform.localPosition)
		{
			m_isshow=false;
			m_isend=true;
			C_ChouJiangManager.getInstance().m_queren.m_choujiangjilumanager.nexshow(this);
		}
		if(m_isend&&m_endposition!=transform.localPosition)
		{
			transform.localPosition=Vector3.MoveTowards(transform.localPosition,
				m_endposition,Time.deltaTime*m_speed);
		}
		else if(m_isend&&m_endposition==transform.localPosition)
		{
			m_isend=false;
			C_ChouJiangManager.getInstance().m_queren.m_choujiangjilumanager.endshow(this);
		}
	}
	public void show(C_ChouJiangJiLuData data)
	{
		m_data=data;
		string tempjli=Z_Tools.ui_chars_get("xxxshilianchou").Replace("[XXX]",m_data.m_username);
		for(int i=0;i<m_data.m_basids.Count;i++)
			tempjli=tempjli+"\n  "+
				Z_Tools.ui_chars_get("huode")+
					Z_Tools.GetGoodsNameByID(m_data.m_basids[i], true);
		m_showlabel.text=tempjli;
		// NGUI color markup tints the local player's own records green.
		if(m_data.m_uid.Equals(Z_Player_Manager.getInstants().getU_id()))
		{
			m_showlabel.text="[00ff00]"+m_showlabel.text;
		}
		// With two items: (2+1)*14+5 = 47, so handoff is at y = -53 and exit at y = 147. At speed
		// 100 the first leg from -100 takes 0.47 s.
		int labelheight=(m_data.m_basids.Count+1)*14+5;//设置一条信息所占的高度
		m_endposition=new Vector3(0,100f+labelheight,0);//Y轴上 要移动的最终位置
		m_nexposition=new Vector3(0,-100f+labelheight,0);//Y轴上 文字停留时的位置
		transform.localPosition = new Vector3(0, -100, 0);
		m_isshow=false;
		m_isend=false;
	}
	public void setshow()
	{
		m_isshow=true;
	}
}
