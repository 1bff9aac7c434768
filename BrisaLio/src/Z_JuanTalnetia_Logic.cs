/*
 * Watches the drag panel's x position each frame. When it changes, the movement, negated and
 * scaled by 0.66, goes to both scroll-end animations as a speed.
 */
using UnityEngine;

public class Z_JuanTalnetia_Logic : MonoBehaviour
{
	public Transform drag_panel_tran;

	public Z_JuanTalnetiaAni left_juanzhou;

	public Z_JuanTalnetiaAni right_juanzhou;

	public float drag_speed;

	public float drag_panel_tran_exx;

	private void Start()
	{
		// Records the start position so the first frame reports no movement.
		drag_panel_tran_exx = drag_panel_tran.localPosition.x;
	}

	private void Update()
	{
		if (!(drag_panel_tran != null))
		{
			return;
		}
		if (drag_panel_tran_exx != drag_panel_tran.localPosition.x)
		{
			// For example, a move from 100 to 110 gives drag_speed 10, and each animation receives
			// -6.6.
			drag_speed = drag_panel_tran.localPosition.x - drag_panel_tran_exx;
			left_juanzhou.SetSpAni(-drag_speed * 0.66f);
			right_juanzhou.SetSpAni(-drag_speed * 0.66f);
			drag_panel_tran_exx = drag_panel_tran.localPosition.x;
		}
	}
}
