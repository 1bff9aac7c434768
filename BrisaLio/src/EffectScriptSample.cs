using UnityEngine;

/// <summary>
/// Template listing Unity message methods, all empty; deriving from NcEffectBehaviour keeps effect
/// speed hooks available.
/// </summary>
public class EffectScriptSample : NcEffectBehaviour
{
////////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}

////////////////////////////////////////////////////////////////////////////////
	// Update is called once per frame
	void Update ()
	{
	}

	void FixedUpdate()
	{
	}

	public void LateUpdate()
	{
	}

//////////////////////////////////////////////////////////////////////////////////
	void OnDrawGizmos()
	{
	}
}
