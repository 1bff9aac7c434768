/*
 * Bobs the attached object up and down in local space. SetStart stores the current local position
 * as the rest point and sets a target m_moverange above it. If the object is active, it then
 * starts a coroutine that moves toward the target, turns back there, and returns to rest. This
 * repeats every 0.02 s until SetStop clears the flag and snaps the object back to the rest point.
 */
using UnityEngine;
using System.Collections;
//控制对话按钮的上下移动
public class C_Npc_FunMenu_Yidong : MonoBehaviour {
	private Vector3 m_destpostition;
	private Vector3 m_oldposition;
	/// <summary>
	/// True while heading up toward the target; flipped at each end of the run.
	/// </summary>
	private bool m_shangyi=true;
	public float m_speed;
	public float m_moverange;
	void Start () {
	}

    private bool m_isstart;
	public void SetStart(){
		m_oldposition=this.transform.localPosition;
		m_destpostition=new Vector3(m_oldposition.x,m_oldposition.y+m_moverange,m_oldposition.z);
        if (this.gameObject.activeSelf==true)
        {
            m_isstart = true;

            StartCoroutine("RefreshTime");
        }
	}

    public void SetStop() { 
        this.m_isstart=false;          
        this.transform.localPosition=m_oldposition;
    }

    

    IEnumerator RefreshTime()
    {
        while (m_isstart == true)
        {
            // MoveTowards never overshoots, so the position lands exactly on the target and the
            // equality checks can detect arrival.
            if (m_shangyi && m_destpostition != transform.localPosition)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, m_destpostition, Time.deltaTime * m_speed);
            }
            else if (m_shangyi && m_destpostition == transform.localPosition)
            {
                m_shangyi = false;
            }
            if (!m_shangyi && m_oldposition != transform.localPosition)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, m_oldposition, Time.deltaTime * m_speed);
            }
            else if (!m_shangyi && m_oldposition == transform.localPosition)
            {
                m_shangyi = true;
            }
            yield return new WaitForSeconds(0.02f);
        }
    }
}
