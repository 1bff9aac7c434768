/*
 * Holds a skill panel's detail transform and maps a profession number to a colour; show and hide
 * do nothing here.
 */
using UnityEngine;

public class C_UseSkillMonoManager : MonoBehaviour {

	public Transform 	m_detailobj			=	null;

	//是否在翻转过程中
	private	int			m_isfanpan			=	0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void		show()
	{
		
	}
	
	public void		hide()
	{

	}
	
	/// <summary>
	/// Professions 1 and 3 and any unlisted number get the same red; the 0–255 channels are divided
	/// by 255 for Unity's 0–1 range.
	/// </summary>
	public	Color	GetProfessionColor(int profess)
	{
		switch (profess) 
		{
		case 1:		return	new	Color(253.0f/255.0f,50.0f/255.0f,50.0f/255.0f);
		case 2:		return	new	Color(60.0f/255.0f,85.0f/255.0f,248.0f/255.0f);
		case 3:		return	new	Color(253.0f/255.0f,50.0f/255.0f,50.0f/255.0f);
		case 4:		return	new	Color(235.0f/255.0f,61.0f/255.0f,253.0f/255.0f);
		}
		return new Color(253.0f/255.0f,50.0f/255.0f,50.0f/255.0f);
	}
}
