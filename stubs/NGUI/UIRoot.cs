// Working replacement for NGUI: UIRoot, the top of a UI hierarchy that scales it so one unit is one pixel.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public bool automatic = false;
	public int manualHeight = 720;

	/// <summary>The height in pixels the UI is laid out for.</summary>
	public int activeHeight
	{
		get { return automatic ? Mathf.Max(2, Screen.height) : Mathf.Max(2, manualHeight); }
	}

	void Update()
	{
		float size = 2f / activeHeight;
		Vector3 scale = new Vector3(size, size, size);
		if (transform.localScale != scale) transform.localScale = scale;
	}
}
