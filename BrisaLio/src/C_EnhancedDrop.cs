/*
 * Drag-and-drop slot that shows one C_PackData item with its icon, level badge and optional
 * have/need count, and passes drops and presses to the callbacks given to Init. SetData fills the
 * slot and plays a short glow. Clear empties it. A press on a filled slot records the item in
 * C_EnhancedManager.g_clickdata, clears the slot and then calls the remove callback.
 */
using UnityEngine;

using System;

using System.Collections;

public class C_EnhancedDrop : MonoBehaviour
{
	private C_PackData m_data;

	private int m_needcount=0;

	private int m_reallcount=0;

	private Action m_dropother;

	private Action m_dropremove;

	public UISprite m_ico;

	public GameObject m_prompt;

	public UISprite m_bg;

	public UILabel m_needcountlabel;

	public UILabel m_reallcountlabel;

	public C_icoRoate m_guangxiao;

	public UISprite m_icobg;

	public UISprite m_icolv;

	void Start()
	{
		m_data = null;
	}

	public void Init(Action dropother,Action dropremove)
	{
		m_dropother = dropother;
		m_dropremove = dropremove;
		m_data = null;
		m_ico.color = new Color( m_ico.color.r, m_ico.color.g, m_ico.color.b, 0);
		// The empty and filled backgrounds differ only by swapping every '1' and '2' in the sprite
		// name.
		m_bg.spriteName = m_bg.spriteName.Replace( "2", "1" );
		m_guangxiao.gameObject.SetActive(false);
		m_icobg.color = Color.clear;
		m_icolv.color = Color.clear;
	}

	/// <summary>
	/// Call this before SetData, or the count labels are not filled; Clear resets the value to 0,
	/// so it must be set again after a clear.
	/// </summary>
	public void SetNeedCount(int count)
	{
		m_needcount = count;
	}

	public void SetData(C_PackData data)
	{
		m_data = data;

		m_reallcount = m_data.m_itemobj.num;

		UIAtlas temp = Z_Tools.GetUIAtlasByName( m_data.m_atlasname );

		m_ico.atlas = temp;
		m_ico.color = new Color( m_ico.color.r, m_ico.color.g, m_ico.color.b, 1 );
		m_ico.spriteName = m_data.m_IcoName;
		if( m_needcount != 0 )
		{
			m_reallcountlabel.text = m_reallcount.ToString();
			m_needcountlabel.text = "/"+m_needcount.ToString();
		}
		m_bg.spriteName = m_bg.spriteName.Replace("1","2");
		// A level of -1 hides the badge; any other level shows the badge with the sprite
		// itemstate_ followed by the level.
		if(m_data.m_itemlv==-1)
		{
			m_icobg.color = Color.clear;
			m_icolv.color = Color.clear;
		}else
		{
			m_icobg.color = Color.white;
			m_icolv.color = Color.white;
			m_icolv.spriteName = "itemstate_"+m_data.m_itemlv;
		}
		StartCoroutine("zhuankongzhi");
		CheckNumber();
	}

	private IEnumerator zhuankongzhi() 
	{
		m_guangxiao.gameObject.SetActive(true);
		m_guangxiao.StartRote();
		yield return new WaitForSeconds(0.5f);
		m_guangxiao.StopRote();
		m_guangxiao.gameObject.SetActive(false);
	}

	
	public C_PackData GetData()
	{
		return m_data;
	}

	public bool CheckNumber()
	{
		// Returns true only when a need is set and met, e.g. need 3 with 5 held gives true, and
		// need 0 always gives false.
		if( m_needcount == 0 )
			return false;
		if( m_reallcount < m_needcount)
		{
			return false;
		}
		return true;
	}

	public void Clear()
	{
		m_data = null;
		m_needcount = 0;
		m_reallcount = 0;
		m_ico.color = new Color( m_ico.color.r, m_ico.color.g, m_ico.color.b, 0);
		m_reallcountlabel.text=string.Empty;
		m_needcountlabel.text=string.Empty;
		m_bg.spriteName = m_bg.spriteName.Replace( "2" ,"1" );
		m_icobg.color = Color.clear;
		m_icolv.color = Color.clear;
	}

	void OnPress(bool isDown)
	{
		if( isDown )
		{
			if( m_data != null )
			{
				if( m_dropremove != null )
				{
					if( m_data.m_Type == 1 )
					{
						C_EnhancedManager.g_ismain = false;
						C_EnhancedManager.g_maindata = null;
					}
					// g_clickdata is set before Clear nulls m_data, so the remove callback can
					// still reach the removed item.
					C_EnhancedManager.g_clickdata = m_data;
					Clear();
					m_dropremove();
				}
			}
		}
	}

	void OnDrop(GameObject drag)
	{
		if( m_dropother != null && null!=C_EnhancedManager.g_clickpack)
		{
			m_dropother();
		}
	}
}
