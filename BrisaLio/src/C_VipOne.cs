/*
 * Shows a VIP number as digit sprites: one sprite below ten, otherwise the tens digit in the first
 * and the units digit in the second.
 */
using UnityEngine;

public class C_VipOne : MonoBehaviour {

	public UISprite m_vip1;
	public UISprite m_vip2;

	public void show(int vipnum)
	{
		if(vipnum < 10)
		{
			m_vip1.spriteName = "vip_" + vipnum;
			m_vip2.enabled = false;
		}
		else
		{
			// For 23, a is 2 and b is 3.
			int a = vipnum/10;
			int b = vipnum%10;
			m_vip1.spriteName = "vip_" + a;
			m_vip2.enabled = true;
			m_vip2.spriteName = "vip_" + b;
		}
	}
}
