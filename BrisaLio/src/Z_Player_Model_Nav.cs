/*
 * Moves the character with a NavMeshAgent and turns its motion into a horizontal facing value and
 * eight-way direction flags. Awake adds or reuses the agent. If the agent's path status is not
 * complete, Awake moves G_GameDataCentre.cameraPlayer to the city default position and destroys
 * the agent. Update, SetDestination and NavMeshStop recreate a missing agent and return for that
 * call. SetDestination and SetSpeed divide their inputs by 100 to get agent units. A path stops
 * once less than 0.5 units remain, which also tells the touch controller and show info to stop.
 */
using System;
using UnityEngine;

public class Z_Player_Model_Nav : MonoBehaviour
{
	NavMeshAgent m_nav;

	public bool m_bPathing;
	public int m_iDir;
	public int m_iMove;
	public float m_fAngle;

    public Z_Player_Model_TouchController touch_controller;

    public PlayerShowInfo player_show;

    Vector3 vecTemp = Vector3.zero;

	void Awake()
	{
		m_iMove = 0;
		m_fAngle = 0f;

		AddNav ();

		JudgeNav ();
	}

	void OnGUI()
	{
	}

	public Vector3 GetRandomPos( Vector3 pos , float fRadius)
	{
		Vector2 v2Temp = UnityEngine.Random.insideUnitCircle * fRadius;
		Vector3 v3Temp = new Vector3 (v2Temp.x, 0.0f, v2Temp.y);
		v3Temp += pos;
		return v3Temp;
	}

	public void SetSpeed( float fSpeed)
	{
		m_nav.speed = fSpeed / 100f;
	}

    public void NavMeshStop(bool isNeedStopController = true)
    {
        if (null == m_nav)
        {
            AddNav();
            return;
        }

        // Stopping is skipped unless the path status is complete, and m_bPathing then stays
        // unchanged.
        if (m_nav.pathStatus != NavMeshPathStatus.PathComplete)
        {
            return;
        }

        m_nav.Stop (true);
        if (isNeedStopController)
        {
            if (touch_controller)
                touch_controller.SetStop();

            if (player_show)
                player_show.SetStop();
        }
        m_bPathing = false;
	}


	void AddNav()
	{
        m_nav = gameObject.GetComponent<NavMeshAgent>();
        if (null == m_nav)
            m_nav = gameObject.AddComponent<NavMeshAgent>();

		// Rotation is not driven by the agent; facing comes from m_iDir and m_iMove. A baseOffset
		// of -10 sets the agent's vertical offset.
		m_nav.updateRotation = false;
		m_nav.acceleration = 120f;
		m_nav.baseOffset = -10f;
	}

	void JudgeNav()
	{
		if (m_nav.pathStatus != NavMeshPathStatus.PathComplete)
		{
            Vector3 v3Pos = Z_Tools.createVector3FromString(ClientConst.getInstants().getPlayerDefaultPositionAtCity());
            G_GameDataCentre.cameraPlayer.transform.localPosition = v3Pos;
			Destroy (m_nav);
		}
	}

	public void SetDestination( Vector3 pos )
	{
		if( null == m_nav)
		{
			AddNav();
			return;
		}

		if( !m_bPathing)
		{
			m_nav.Resume();
		}
		JudgeNav ();


		if (null == m_nav) 
        {
            return;
		}
		m_bPathing = true;

        // Every axis is divided by 100 before the agent sees it, so (500, 0, 300) becomes (5, 0,
        // 3).
        pos = new Vector3(pos.x / 100f, pos.y / 100f, pos.z / 100f);

        m_nav.SetDestination(pos);

		float fAxisX = pos.x - transform.position.x;
		UpdateDir (fAxisX);
        Vector3 v3Dir = pos - transform.position;
		UpdateFullDir(v3Dir);
	}

	void UpdateFullDir ( Vector3 dir )
	{
		if (Vector3.zero == dir) {
			return;
		}

        // Measures the angle from +x in the XZ plane in degrees and negates it when z is below 0.
        // A direction of (0, 0, -1) gives acos(0) = 90, then -90, which sets KeyUp.
        m_fAngle = Mathf.Acos(Vector3.Dot(dir.normalized, Vector3.right)) * 180f / Mathf.PI;
        if (0f > dir.z)
		{
            m_fAngle -= 2f * m_fAngle;
        }

		m_iMove = 0;
		if (m_fAngle > -22.5f && m_fAngle < 22.5f)
		{
			m_iMove |= Z_Direction.KeyLeft;
		}
        else if (m_fAngle > 22.5f && m_fAngle < 67.5f)
		{
			m_iMove |= Z_Direction.KeyLeft;
			m_iMove |= Z_Direction.KeyDown;
        }
        else if (m_fAngle > 67.5f && m_fAngle < 112.5f)
		{
			m_iMove |= Z_Direction.KeyDown;
        }
        else if (m_fAngle > 112.5f && m_fAngle < 157.5f)
		{
			m_iMove |= Z_Direction.KeyRight;
			m_iMove |= Z_Direction.KeyDown;
		}
        else if (m_fAngle > 157.5f && m_fAngle < 180.5f || m_fAngle > -180f && m_fAngle < -157.5f)
		{
			m_iMove |= Z_Direction.KeyRight;
		}
        else if (m_fAngle > -157.5f && m_fAngle < -112.5f)
		{
			m_iMove |= Z_Direction.KeyRight;
			m_iMove |= Z_Direction.KeyUp;
		}
        else if (m_fAngle > -112.5f && m_fAngle < -67.5f)
		{
			m_iMove |= Z_Direction.KeyUp;
		}
       else if (m_fAngle > -67.5f && m_fAngle < -22.5f)
		{
			m_iMove |= Z_Direction.KeyLeft;
			m_iMove |= Z_Direction.KeyUp;
		}
	}

	void UpdateDir( float fAxisX )
	{
		// A zero x component leaves m_iDir unchanged.
		if (0f > fAxisX)
		{
			m_iDir = 1;
		}
        else if (0f < fAxisX) {
			m_iDir = 0;
		}
	}

	void Update()
	{
		if (null == m_nav)
		{
			AddNav();
			return;
		}

		// The direction updates and the arrival check run only when velocity differs from the
		// previous frame's, so a constant velocity skips them.
		if (m_nav.velocity == vecTemp)
		{
			return;
		}
		vecTemp = m_nav.velocity;

		UpdateDir (m_nav.velocity.x);
		UpdateFullDir (m_nav.velocity);


		if (!m_nav.hasPath || m_nav.pathPending)
		{
			return;
		}

		float infos = m_nav.remainingDistance;
		if (0.5f > infos)
		{
            NavMeshStop(); 
		}
	}
}
