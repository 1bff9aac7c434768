using UnityEngine;

/// <summary>
/// Has no behaviour of its own beyond an empty Start.
/// </summary>
public class C_TiShiGuide : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}
}
