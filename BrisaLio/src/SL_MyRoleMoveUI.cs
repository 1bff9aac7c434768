/*
 * Slides a UI object along local x at a fixed step per frame, toward m_fMin or m_fMax depending on
 * the direction. When it passes the limit, it snaps to the limit, stops, and runs any pending
 * completion callbacks once.
 */
using UnityEngine;

public class SL_MyRoleMoveUI : MonoBehaviour
{
    public enum DIRECT
    {
        STOP,
        LEFT,
        RIGHT,
    }
    public DIRECT m_enumDirect;
    
    /// <summary>
    /// Bounds of the slide on local x. LEFT stops at m_fMin and RIGHT stops at m_fMax.
    /// </summary>
    public float m_fMin;
    public float m_fMax;
    /// <summary>
    /// Distance moved per frame, not scaled by Time.deltaTime, so the actual speed follows the
    /// frame rate.
    /// </summary>
    public float m_fSpeed;
    
    [HideInInspector]
    public System.Action<Vector3,Vector3> m_pfPlayOverExecute1;
    [HideInInspector]
    public Vector3 m_v3Param1;
    [HideInInspector]
    public Vector3 m_v3Param2;

    /// <summary>
    /// One-shot callback invoked with m_objParam when a slide finishes, then cleared. If both
    /// callbacks are set, both run, this one second.
    /// </summary>
    public System.Action<GameObject>m_pfPlayOverExecute2;
    [HideInInspector]
    public GameObject m_objParam;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (this.m_enumDirect == DIRECT.LEFT)
        {
            this.transform.localPosition = new Vector3( this.transform.localPosition.x - this.m_fSpeed,this.transform.localPosition.y,this.transform.localPosition.z);
            // The snap happens only after overshooting. For example, at x = 5 with speed 2 and
            // m_fMin = 0, x goes to 3, then 1, then -1, which is snapped to 0 before stopping.
            if (this.transform.localPosition.x < this.m_fMin)
            {
                this.transform.localPosition = new Vector3(this.m_fMin, this.transform.localPosition.y, this.transform.localPosition.z);
                this.m_enumDirect = DIRECT.STOP;
                if (m_pfPlayOverExecute1 != null)
                { m_pfPlayOverExecute1(m_v3Param1,m_v3Param2); m_pfPlayOverExecute1 = null; }
                if (m_pfPlayOverExecute2 != null)
                { m_pfPlayOverExecute2(m_objParam); m_pfPlayOverExecute2 = null; }
            }
        }
        else if (this.m_enumDirect == DIRECT.RIGHT)
        {
            this.transform.localPosition = new Vector3(this.transform.localPosition.x + this.m_fSpeed, this.transform.localPosition.y, this.transform.localPosition.z);
            if (this.transform.localPosition.x > this.m_fMax)
            {
                this.transform.localPosition = new Vector3(this.m_fMax, this.transform.localPosition.y, this.transform.localPosition.z);
                this.m_enumDirect = DIRECT.STOP;
                if (m_pfPlayOverExecute1 != null)
                { m_pfPlayOverExecute1(m_v3Param1,m_v3Param2); m_pfPlayOverExecute1 = null; }
                if (m_pfPlayOverExecute2 != null)
                { m_pfPlayOverExecute2(m_objParam); m_pfPlayOverExecute2 = null; }
            }
        }
    }

    /// <summary>
    /// Starts or stops a slide. Setting the direction that is already finished moves the object
    /// again from the limit, and it snaps back the next frame.
    /// </summary>
    public void ChangeDirect(DIRECT direct)
    {
        this.m_enumDirect = direct;
    }
    /// <summary>
    /// Registers the callback for the end of the next slide. Calling it again before that
    /// overwrites the earlier one.
    /// </summary>
    public void SetPlayOverExecuteFunctionInfo(System.Action<Vector3, Vector3> pfFun, Vector3 v3Param1, Vector3 v3Param2)
    {
        this.m_pfPlayOverExecute1 = pfFun;
        this.m_v3Param1 = v3Param1;
        this.m_v3Param2 = v3Param2;
    }
    public void SetPlayOverExecuteFunctionInfo(System.Action<GameObject> pfFun, GameObject obj)
    {
        this.m_pfPlayOverExecute2 = pfFun;
        this.m_objParam = obj;
    }
}
