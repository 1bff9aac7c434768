/*
 * Spins its object about its own z axis by m_speed degrees per second.
 */
using UnityEngine;

public class C_AutoXuanZhuan : MonoBehaviour {

	public float m_speed = 300.0f;

	void Start()
	{

	}

	void Update () {

		transform.Rotate(0, 0,Time.deltaTime * m_speed);
	}
}
