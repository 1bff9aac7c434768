/*
 * Holds one trail sample: a position, an up direction and a time.
 */
using UnityEngine;

internal class Z_TronTrailSection
{
	public Vector3 point = Vector3.zero;
	public Vector3 upDir = Vector3.zero;
	public float time = 0;

	public Z_TronTrailSection()
	{
	}

	public Z_TronTrailSection(Vector3 p,float t)
	{
		point = p;
		time = t;
	}
}
