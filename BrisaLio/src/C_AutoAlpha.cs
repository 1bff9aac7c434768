/*
 * Makes a sprite pulse by raising its alpha to 1 and lowering it to 0.2, reversing at each bound.
 * Each frame moves alpha by Time.deltaTime * m_speed.
 */
using UnityEngine;

public class C_AutoAlpha : MonoBehaviour {

	public UISprite m_alphasprite;
	/// <summary>
	/// True while alpha is rising; it starts false, so the first frames fade out.
	/// </summary>
	private bool m_isxian;
	public float m_speed = 300.0f;

	void Start()
	{
	}

	void Update () {

		if(m_isxian && m_alphasprite.alpha < 1.0f)
		{
			m_alphasprite.color = new Color(m_alphasprite.color.r,
			                                m_alphasprite.color.g,
			                                m_alphasprite.color.b,
			                                m_alphasprite.color.a + Time.deltaTime * m_speed);
		}else if(m_isxian && m_alphasprite.alpha >= 1.0f)
		{
			// Alpha snaps to exactly 1 and the direction flips, so the fade-out block below takes
			// its first step in this same frame.
			m_isxian = false;
			m_alphasprite.color = new Color(m_alphasprite.color.r,
			                                m_alphasprite.color.g,
			                                m_alphasprite.color.b, 1.0f);
		}
		
		if(!m_isxian && m_alphasprite.alpha > 0.2f)
		{
			m_alphasprite.color = new Color(m_alphasprite.color.r,
			                                m_alphasprite.color.g,
			                                m_alphasprite.color.b,
			                                m_alphasprite.color.a - Time.deltaTime * m_speed);
		}else if(!m_isxian && m_alphasprite.alpha <= 0.2f)
		{
			// Alpha clamps at the 0.2 floor; the rise starts next frame, because the upper block
			// has already run.
			m_isxian = true;
			
			m_alphasprite.color = new Color(m_alphasprite.color.r,
			                                m_alphasprite.color.g,
			                                m_alphasprite.color.b, 0.2f);
		}
	}
}
