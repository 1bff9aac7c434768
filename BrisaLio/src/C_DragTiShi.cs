/*
 * Shows or hides left and right arrow hints around a scroll bar, and steps the bar by one page.
 * Children of m_dragobj are grouped m_rowcount to a row, rounded up, and m_showcount rows fit in
 * view. block is the scroll fraction of one page: with 12 rows and 4 shown, block = 1 / (12/4 - 1)
 * = 0.5.
 */
using UnityEngine;

public class C_DragTiShi : MonoBehaviour
{
	public UIScrollBar m_dragbar;
	public UISprite m_dragleftjiantou;
	public UISprite m_dragrightjiantou;
	public int m_showcount;
	public UnityEngine.GameObject m_dragobj;
	public int m_rowcount = 1;
	
	void Update()
	{
		int childcount = m_dragobj.transform.childCount;

		int showcount = 0;
		
		for(int i = 0; i < childcount; i++)
		{
			if(m_dragobj.transform.GetChild(i).gameObject.activeSelf)
			{
				showcount ++;
			}
		}

		// Update counts only active children. Fewer of them than m_showcount leaves nothing to
		// scroll, so both arrows hide.
		if(showcount < m_showcount)
		{
			m_dragleftjiantou.gameObject.SetActive(false);
			m_dragrightjiantou.gameObject.SetActive(false);
		}else
		{
			int currentrowcount = showcount / m_rowcount;
			if(showcount % m_rowcount == 0)
			{
				
			}else
			{
				currentrowcount += 1;
			}
			
			float block = 1.0f / ((currentrowcount*1.0f / m_showcount * 1.0f) - 1.0f);
			
			// half is half a row of scroll: 12 rows with 4 shown give 0.5 / 4 / 2 = 0.0625. An
			// arrow hides while the bar is within that distance of its end.
			float half = block / m_showcount * 1.0f  /2.0f;

			if(m_dragbar.scrollValue < half)
			{
				m_dragleftjiantou.gameObject.SetActive(false);
			}else
			{
				m_dragleftjiantou.gameObject.SetActive(true);
			}
			
			if(1 - half < m_dragbar.scrollValue)
			{
				m_dragrightjiantou.gameObject.SetActive(false);
			}else
			{
				m_dragrightjiantou.gameObject.SetActive(true);
			}
		}
	}
	
	public void left()
	{
		int childcount = m_dragobj.transform.childCount;
		
		// left and right count every child, active or not, and clamp the result to the 0 to 1
		// range.
		int currentrowcount = childcount / m_rowcount;
		if(childcount % m_rowcount == 0)
		{
			
		}else
		{
			currentrowcount += 1;
		}

		float block = 1.0f / ((currentrowcount*1.0f / m_showcount * 1.0f) - 1.0f);
		
		float cc = m_dragbar.scrollValue - block;
		if(cc < 0)
		{
			cc = 0;
		}
		m_dragbar.scrollValue = cc;
	}
	public void right()
	{
		int childcount = m_dragobj.transform.childCount;
		
		int currentrowcount = childcount / m_rowcount;
		if(childcount % m_rowcount == 0)
		{
			
		}else
		{
			currentrowcount += 1;
		}

		float block = 1.0f / ((currentrowcount*1.0f / m_showcount * 1.0f) - 1.0f);
		
		float cc = m_dragbar.scrollValue + block;
		if(cc > 1)
		{
			cc = 1;
		}
		m_dragbar.scrollValue = cc;
	}
}
