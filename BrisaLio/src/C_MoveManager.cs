using UnityEngine;
using System;

/// <summary>
/// 移动界面服务
/// </summary>
public class C_MoveManager : MonoBehaviour {

    /// <summary>
    /// 移动界面
    /// </summary>
    public GameObject m_moveobj;

    /// <summary>
    /// 终点坐标
    /// </summary>
    private Vector3 m_endposition;

    /// <summary>
    /// 结束事件
    /// </summary>
    private Action m_endaction;
    /// <summary>
    /// 是否移动
    /// </summary>
    private bool m_move;

    /// <summary>
    /// 调用开始
    /// </summary>
	void Start () {
		
	}

    /// <summary>
    /// 更新方法
    /// </summary>
    void Update()
    {
        // Finish is detected by exact equality with the end point, so the tween must land exactly
        // on endposition for the end action to run.
        if (m_move && m_endposition == m_moveobj.transform.localPosition)
        {
            if (m_endaction != null)
            {
                m_endaction();
            }
            // The moving object is hidden after the end action has run.
            m_moveobj.gameObject.SetActive(false);
            m_move = false;
        }
    }

    /// <summary>
    /// 动画设置
    /// </summary>
    /// <param name="movetime">动画时间</param>
    /// <param name="startposition">起点坐标</param>
    /// <param name="endposition">终点坐标</param>
    /// <param name="endaction">结束事件</param>
    public void SetMoveToPosition(float movetime,Vector3 startposition,Vector3 endposition,Action endaction)
    {
        m_endposition = endposition;
        m_endaction = endaction;
        // The start position is set before activation so the object never shows at an old
        // position.
        m_moveobj.transform.localPosition = startposition;
        m_moveobj.gameObject.SetActive(true);

        Z_Tools.playPositionAnim(m_moveobj.gameObject, movetime, startposition, endposition, 0);
        m_move = true;
    }
}
