/*
 * Destroys its own GameObject as soon as the component awakes.
 */
using UnityEngine;

public class NcDontActive : NcEffectBehaviour
{
////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		Destroy( this.gameObject );
	}
	
	void OnEnable()
	{
		return;
	}
}
