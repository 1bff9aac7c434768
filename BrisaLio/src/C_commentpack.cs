/*
 * Holds the name, level, time and text labels of one comment row; show leaves them unchanged.
 */
using UnityEngine;

public class C_commentpack : MonoBehaviour {
	
	public UILabel m_namelabel;
	public UILabel m_lvlabel;
	public UILabel m_timelabel;
	public UILabel m_commentlabel;

	public void show(object playermood)
	{
	}
}
