/*
 * Shifts background and camera pieces sideways in Awake to fit the screen's height-to-width ratio,
 * changing only x and keeping y and z. Ratios below 57 percent keep the layout stored in the
 * scene.
 */
using UnityEngine;

public class C_MainMenuBgManager : MonoBehaviour
{
	public Transform m_taizi;

	public Transform m_usercamer;

	public Transform m_letguang;

	public Transform m_rightguang;

	public Transform m_createplayer;

	public Transform m_detailobj;

	private void Awake()
	{
		// Truncated height/width percentage: 1920x1080 gives 56 and returns early, 1280x800 gives
		// 62 and 960x640 gives 66.
		int aspectPercent = (int)((float)Screen.height / (float)Screen.width * 100f);
		if (aspectPercent < 57)
		{
			return;
		}
		// Ratios 61 to 63, e.g. 62; m_detailobj is not moved in this band.
		if (aspectPercent > 60 && aspectPercent <= 63)
		{
			this.m_taizi.localPosition = new Vector3(151f, this.m_taizi.localPosition.y, this.m_taizi.localPosition.z);
			this.m_usercamer.localPosition = new Vector3(95f, this.m_usercamer.localPosition.y, this.m_usercamer.localPosition.z);
			this.m_letguang.localPosition = new Vector3(105f, this.m_letguang.localPosition.y, this.m_letguang.localPosition.z);
			this.m_rightguang.localPosition = new Vector3(105f, this.m_rightguang.localPosition.y, this.m_rightguang.localPosition.z);
			this.m_createplayer.localPosition = new Vector3(85f, this.m_createplayer.localPosition.y, this.m_createplayer.localPosition.z);
			return;
		}
		// Ratios 71 to 75, e.g. 2048x1536 gives exactly 75.
		if (aspectPercent > 70 && aspectPercent <= 75)
		{
			this.m_taizi.localPosition = new Vector3(113f, this.m_taizi.localPosition.y, this.m_taizi.localPosition.z);
			this.m_usercamer.localPosition = new Vector3(126f, this.m_usercamer.localPosition.y, this.m_usercamer.localPosition.z);
			this.m_letguang.localPosition = new Vector3(70f, this.m_letguang.localPosition.y, this.m_letguang.localPosition.z);
			this.m_rightguang.localPosition = new Vector3(70f, this.m_rightguang.localPosition.y, this.m_rightguang.localPosition.z);
			this.m_createplayer.localPosition = new Vector3(60f, this.m_createplayer.localPosition.y, this.m_createplayer.localPosition.z);
			// m_detailobj is optional; Unity's bool conversion skips it when it is unassigned or
			// destroyed.
			if (this.m_detailobj)
			{
				this.m_detailobj.localPosition = new Vector3(265f, 48f, this.m_detailobj.localPosition.z);
			}
			return;
		}
		// Every other ratio of 57 or more, such as 57 to 60, 64 to 70 or above 75, uses these
		// positions.
		this.m_taizi.localPosition = new Vector3(127f, this.m_taizi.localPosition.y, this.m_taizi.localPosition.z);
		this.m_usercamer.localPosition = new Vector3(115f, this.m_usercamer.localPosition.y, this.m_usercamer.localPosition.z);
		this.m_letguang.localPosition = new Vector3(80f, this.m_letguang.localPosition.y, this.m_letguang.localPosition.z);
		this.m_rightguang.localPosition = new Vector3(80f, this.m_rightguang.localPosition.y, this.m_rightguang.localPosition.z);
		this.m_createplayer.localPosition = new Vector3(70f, this.m_createplayer.localPosition.y, this.m_createplayer.localPosition.z);
		if (this.m_detailobj)
		{
			this.m_detailobj.localPosition = new Vector3(255f, 48f, this.m_detailobj.localPosition.z);
		}
	}

	private void Update()
	{
	}
}
