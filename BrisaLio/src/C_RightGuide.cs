using UnityEngine;

/// <summary>
/// Thin show/hide wrapper that toggles its whole GameObject.
/// </summary>
public class C_RightGuide : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	
	}

	/// <summary>
	/// 显示物体
	/// </summary>
	public void show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// 隐藏物体
	/// </summary>
	public void hide()
	{
		gameObject.SetActive(false);
	}
}
