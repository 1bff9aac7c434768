/*
 * Moves each assigned transform up and down along its local Y axis, between +m_moverange and
 * -m_moverange, while keeping its X and Z. Init builds the per-transform direction flags and
 * endpoint arrays once. SetStart runs the RefreshTime coroutine, which steps every transform
 * toward its current endpoint and flips its direction on arrival. The loop ends when SetStop
 * clears m_isstart.
 */
using UnityEngine;
using System.Collections;

public class C_Bowen : MonoBehaviour {

	public Transform[] m_bowendian;
	bool[] m_yidong;
	bool m_isstart=false;
	float m_frist=0f;
	public float m_speed=10f;
	public float m_moverange=20.0f;
	Vector3[] m_oldpositions;
	Vector3[] m_uppostitions;
	Vector3[] m_bottonpostitions;
	// Use this for initialization
	void Start () {
		Init();
	}
	public void Init()
	{
		// If already initialized, returning here keeps the current directions and endpoints, so
		// SetStart after SetStop resumes motion instead of resetting it.
		if(m_yidong!=null)
		{
			return;
		}
		m_yidong=new bool[m_bowendian.Length];
		m_oldpositions=new Vector3[m_bowendian.Length];
		m_uppostitions=new Vector3[m_bowendian.Length];
		m_bottonpostitions=new Vector3[m_bowendian.Length];
		int yidongshu=0;
		for(int i=0;i<m_bowendian.Length;i++)
		{
			// The flags repeat with a period of four: true, false, false, true, true, false,
			// false, true, and so on.
			if(yidongshu==0)
			{
				m_yidong[i]=true;
				yidongshu++;
			}
			else if(yidongshu==1 || yidongshu==2)
			{
				m_yidong[i]=false;
				yidongshu++;
			}
			else
			{
				m_yidong[i]=true;
				yidongshu=0;
			}

			m_oldpositions[i]=m_bowendian[i].localPosition;
			m_uppostitions[i]=new Vector3(m_bowendian[i].localPosition.x,m_moverange,m_bowendian[i].localPosition.z);
			m_bottonpostitions[i]=new Vector3(m_bowendian[i].localPosition.x,-m_moverange,m_bowendian[i].localPosition.z);
		}

		//手动调整初始运动方向
		m_yidong[0]=true;
		// These overrides match what the loop already assigns to the first six entries, and they
		// need m_bowendian to hold at least six transforms.
		m_yidong[1]=false;
		m_yidong[2]=false;
		
		m_yidong[3]=true;
		m_yidong[4]=true;
		m_yidong[5]=false;
	}
	//开始走
	public void SetStart()
	{
		//初始化
		Init();

		m_frist=0;
		m_isstart=true;
		StartCoroutine("RefreshTime");
	}
	public void SetStop()
	{
		m_isstart=false;
	}
	IEnumerator RefreshTime()
	{
		while(m_isstart)
		{
			//做运动
			for(int i=0;i<m_bowendian.Length;i++)
			{
				// Unity's Vector3 equality is approximate, and MoveTowards lands exactly on its
				// target, so arrival is detected reliably.
				if(m_yidong[i] && m_uppostitions[i]!=m_bowendian[i].localPosition)
				{
					//向上
					m_bowendian[i].localPosition=Vector3.MoveTowards(m_bowendian[i].localPosition,m_uppostitions[i],Time.deltaTime*m_speed);
				}
				else if(m_yidong[i] && m_uppostitions[i]==m_bowendian[i].localPosition)
				{
					//改变方向
					m_yidong[i]=false;
				}

				// This runs after the upward block in the same pass, so a transform that just
				// reached the top starts moving down at once; one that reaches the bottom only
				// starts rising on the next pass.
				if(!m_yidong[i] && m_bottonpostitions[i]!=m_bowendian[i].localPosition)
				{
					//向下
					m_bowendian[i].localPosition=Vector3.MoveTowards(m_bowendian[i].localPosition,m_bottonpostitions[i],Time.deltaTime*m_speed);
				}
				else if(!m_yidong[i] && m_bottonpostitions[i]==m_bowendian[i].localPosition)
				{
					//改变方向
					m_yidong[i]=true;
				}
			}

			// Each step advances by Time.deltaTime*m_speed, which is the last frame's delta rather
			// than the 0.02 second wait; the loop only notices SetStop when it wakes.
			yield return new WaitForSeconds(0.02f);
		}
	}
}
