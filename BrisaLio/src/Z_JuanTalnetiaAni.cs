/*
 * Component for a scroll-end animation with two sprites; Z_JuanTalnetia_Logic passes it a speed
 * through SetSpAni when the map panel moves.
 */
using UnityEngine;

public class Z_JuanTalnetiaAni : MonoBehaviour
{
	public UISprite up_sp;

	public UISprite down_sp;

	private int max_index = 9;

	private int current_index;

	private float add_v;

	private void Start()
	{
	}

	public void SetSpAni(float speed)
	{
	}

	public void SetSpIndex(int index)
	{
	}
}
