/*
 * Drives the glow sprites around the top skill display. Start picks each sprite's image from the
 * player's profession and disables the tweens. show and hide retarget every scale tween from the
 * current scale, toward the large size (295, 516) or toward 1, and restart it. The tween array is
 * indexed by the sprite count.
 */
using UnityEngine;

public class C_TopGuangxiao : MonoBehaviour {

	//光效围绕动画
	public TweenScale[]	m_guangxiaotweenscale;
	//光效围绕
	public UISprite[]	m_guangxiaosprite;
	
	// Use this for initialization
	void Start () {
		
		for (int i=0; i<m_guangxiaosprite.Length; i++) {
			// The profession number is appended to the name; for example, profession 2 gives
			// "skill_guang_02".
			m_guangxiaosprite[i].spriteName = "skill_guang_0"+Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
			m_guangxiaotweenscale[i].enabled = false;
		}
	}
	
	public void	show()
	{
		for (int i=0; i<m_guangxiaosprite.Length; i++) {
			
			m_guangxiaotweenscale[i].enabled = false;
			// Starting from the current scale lets a new tween continue smoothly from wherever an
			// interrupted one stopped.
			m_guangxiaotweenscale[i].from = new Vector3(m_guangxiaotweenscale[i].transform.localScale.x,m_guangxiaotweenscale[i].transform.localScale.y,m_guangxiaotweenscale[i].transform.localScale.z);
			m_guangxiaotweenscale[i].to = new Vector3(295,516,1);
			m_guangxiaotweenscale[i].enabled = true;
		}
	}
	
	public void	hide()
	{
		for (int i=0; i<m_guangxiaosprite.Length; i++) {
			
			m_guangxiaotweenscale[i].enabled = false;
			m_guangxiaotweenscale[i].from = new Vector3(m_guangxiaotweenscale[i].transform.localScale.x,m_guangxiaotweenscale[i].transform.localScale.y,m_guangxiaotweenscale[i].transform.localScale.z);
			m_guangxiaotweenscale[i].to = new Vector3(1,1,1);
			m_guangxiaotweenscale[i].enabled = true;
		}
	}
}
