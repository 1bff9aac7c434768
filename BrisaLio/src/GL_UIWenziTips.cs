using UnityEngine;

/// <summary>
/// Shows a text hint for chixu seconds and then hides it. It can be reused by calling init again.
/// </summary>
public class GL_UIWenziTips : MonoBehaviour
{
	private float m_fChixu;
	
	// Use this for initialization
	public void init(float chixu)
	{
		m_fChixu = chixu;
		this.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_fChixu -= Time.deltaTime;
		if (0 > m_fChixu)
		{
			m_fChixu = 0;
			this.gameObject.SetActive(false);
		}
	}
}
