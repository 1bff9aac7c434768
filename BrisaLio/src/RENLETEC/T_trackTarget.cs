/*
 * Flies an effect toward a target transform in the x-y plane. After ResetDeadSoulFX supplies the
 * target and Z_FX, state 0 drifts upward for APPEAR_TIME seconds and state 1 waits until the
 * target is within 1000 units. State 2 then steers each frame through getV, whose speeds grow with
 * m_aliveTime, which restarts at 0 when the appear phase ends. In any state, coming within 100
 * units marks the effect dead and sets state -1. Update does nothing without a target or unless
 * the effect is alive.
 */
using UnityEngine;

namespace RENLETEC
{
/// <summary> 扁平追踪曲线 </summary>
public class T_trackTarget : MonoBehaviour
{
    private int state = -1; // 起初 -1 出现中 0 等待中 1 追踪中 2
    public Transform target;
    private Z_FX fx;
    /// <summary> 和目标的距离 </summary>
    private float dis;
    /// <summary> x方向上的速度 </summary>
    private float vx = 0;
    /// <summary> y方向上的速度 </summary>
    private float vy = 0;

    /// <summary> 拉扯加速度 </summary>
    private float ax;

    /// <summary> 出初速度</summary>
    public float SPEED_V0 = -660;
    /// <summary> 拉扯加速度</summary>
    public float SPEED_AX = -600;
    /// <summary> 角速度 </summary>
    public float ROT_V0 = 100;
    /// <summary>
    /// Added per second of chase time to ROT_V0 to form ax, the velocity step applied in each getV
    /// call.
    /// </summary>
    public float ROT_A0 = 150;
    public float BOMBBALL_MAXAX = 600;

    private float m_aliveTime = 0;      //生存时间

    public float APPEAR_TIME = 0.5f; // 出现阶段的时间
    public float APPEAR_VY = 150f; // 出现阶段初速度，y向
    public float APPEAR_AY = 100f; // 出现阶段初加速度，y向
    public void ResetDeadSoulFX(Transform m_target, Z_FX m_fx)
    {
        target = m_target;
        fx = m_fx;
        state = 0;
        return;
    }

    public void EndFx()
    {
        fx.setState(Z_FX.STATE.DEAD);
        state = -1;
    }

    /// <summary>出现位置  </summary>
    public void appearPostion()
    {
        // vy is reset to APPEAR_VY before one acceleration step, so the rise speed is the same
        // every frame. For example, 150 + 100 * 0.02 gives 152 units/s, or about 3 units in a 0.02
        // s frame.
        vy = APPEAR_VY;
        vx = 0;
        vy += APPEAR_AY * Time.deltaTime;
        transform.localPosition = new Vector3(transform.localPosition.x + vx * Time.deltaTime, transform.localPosition.y + vy * Time.deltaTime, transform.localPosition.z);
    }
    void Update()
    {
        if (target != null && fx.State == Z_FX.STATE.ALIVE)
        {
            // The Vector3 positions convert to Vector2, so z is ignored in the distance.
            dis = Vector2.Distance(transform.localPosition, target.localPosition);
            /// 出现状态 
            if (state == 0)
            {
                // Velocity and m_aliveTime are reset so the chase starts from rest at chase time
                // 0.
                if (m_aliveTime >= APPEAR_TIME)
                {
                    m_aliveTime = 0;
                    state = 1;
                    vx = 0;
                    vy = 0;
                }
                else
                {
                    appearPostion();
                    m_aliveTime += Time.deltaTime;
                }
            }
            /// 等待状态
            else if (state == 1)
            {
                if (dis < 1000)
                {
                    state = 2;
                }
            }
            /// 直线移动状态
            else if (state == 2)
            {
                getV(target.localPosition.x, target.localPosition.y, transform.localPosition.x, transform.localPosition.y);
                transform.localPosition = new Vector3(transform.localPosition.x + vx * Time.deltaTime, transform.localPosition.y + vy * Time.deltaTime, transform.localPosition.z); // 根据速度调整位置
                m_aliveTime += Time.deltaTime;
            }
            /// 距离目标足够近
            if (dis < 100)
            {
                EndFx();
            }
        }
    }

    /// <summary>
    /// Computes a desired velocity toward (x, y) from (m_x, m_y). The dominant axis gets magnitude
    /// SPEED_V0 + SPEED_AX * m_aliveTime, and the other axis is scaled by the ratio of the gaps.
    /// For example, at (400, 100) with the target at (0, 0) and chase time 0: nvx is -660, nvy =
    /// |-100 / (400 / -660)| = 165, and after the sign pass the desired velocity is (-660, -165),
    /// keeping the 4:1 ratio of the gaps.
    /// </summary>
    public void getV(float x, float y, float m_x, float m_y)
    {
        ///目标位置以及自己位置
        float dis1X = 0.0f;
        bool direction = false;
        float nvx = 0.0f;
        float nvy = 0.0f;
        if (Mathf.Abs(x - m_x) > Mathf.Abs(y - m_y))
        {
            dis1X = m_x - x;
            direction = true;
        }
        else
        {
            dis1X = y - m_y;
            direction = false;
        }

        if (direction)/// 垂线为横向
        {
            nvx = (SPEED_V0 + SPEED_AX * m_aliveTime);///作为横切
            ax = (ROT_V0 + ROT_A0 * m_aliveTime);
        }
        else
        {
            nvy = -(SPEED_V0 + SPEED_AX * m_aliveTime);///作为横切
            ax = (ROT_V0 + ROT_A0 * m_aliveTime);
        }
        /// 计算水平速度相比竖直速度的比
        if (direction)
        {
            if ((y - m_y) == 0)
            {
                nvy = 0;
            }
            else if (dis1X / nvx != 0)
            {
                nvy = Mathf.Abs((y - m_y) / (dis1X / nvx));
            }
            else
            {
                nvy = Mathf.Abs(y - m_y);
            }
        }
        else
        {
            if ((x - m_x) == 0)
            {
                vx = 0;
            }
            else if (dis1X / nvy != 0)
            {
                nvx = -Mathf.Abs((x - m_x) / (dis1X / nvy));
            }
            else
            {
                nvx = -Mathf.Abs(x - m_x);
            }
        }

        ///目标图层在显示图层的右侧
        if (m_x > x)
        {
            nvx = -Mathf.Abs(nvx);
        }
        else
        {
            nvx = Mathf.Abs(nvx);
        }
        ///目标图层在显示图层的下面
        if (m_y > y)
        {
            nvy = -Mathf.Abs(nvy);
        }
        else
        {
            nvy = Mathf.Abs(nvy);
        }
        // The current velocity moves toward the desired one by at most ax per call, not scaled by
        // Time.deltaTime, so the turn rate per second depends on the frame rate. For example, with
        // ax at 100, vx needs seven calls to go from 0 to -660.
        if (vx > nvx)
        {
            vx -= ax;
            if (vx < nvx)
            {
                vx = nvx;
            }
        }
        else if (vx < nvx)
        {
            vx += ax;
            if (vx > nvx)
            {
                vx = nvx;
            }
        }
        if (vy > nvy)
        {
            vy -= ax;
            if (vy < nvy)
            {
                vy = nvy;
            }
        }
        else if (vy < nvy)
        {
            vy += ax;
            if (vy > nvy)
            {
                vy = nvy;
            }
        }
        if (ax > BOMBBALL_MAXAX)
        {
            ax = BOMBBALL_MAXAX;
        }

    }

}
}
