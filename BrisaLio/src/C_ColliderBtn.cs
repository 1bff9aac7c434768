/*
 * Invokes the Init callback when an object is dropped here while C_EnhancedManager.g_clickpack is
 * non-null.
 */
using UnityEngine;
using System;

public class C_ColliderBtn : MonoBehaviour 
{
	private Action m_dropother;

	public void Init( Action dropother )
	{
		m_dropother = dropother;
	}

	private void OnDrop( GameObject drag)
	{
		if( m_dropother != null && null != C_EnhancedManager.g_clickpack )
		{
			m_dropother();
		}
	}
}
