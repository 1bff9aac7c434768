/*
 * Added to a parent through Create to remember a linked object; runtime effect-speed changes on
 * this component are passed on to that object at the same rate.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour
{
////////////////////////////////////////////////////////////////////////////////
	public GameObject m_LinkGameObject;
	
////////////////////////////////////////////////////////////////////////////////
	public static void Create( GameObject parentObj , GameObject linkObject )
	{
		NcDetachObject script = parentObj.AddComponent<NcDetachObject>();
		script.m_LinkGameObject = linkObject;
	}

	public override void OnUpdateEffectSpeed( float fSpeedRate , bool bRuntime )
	{
		// Only runtime speed changes are forwarded; other changes leave the linked object alone.
		if ( bRuntime == true )
			NcEffectBehaviour.AdjustSpeedRuntime( m_LinkGameObject , fSpeedRate );
	}
}
