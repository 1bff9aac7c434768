/*
 * Shows and hides a shared main background panel on request from static calls. Awake stores the
 * single instance. SetShow and SetHide write the requested state into static fields and call
 * UpdateShow on that instance at once, so they need Awake to have run. UpdateShow acts only while
 * g_isset is true, and clears it. On show it plays the chosen entry animation and sound, blocks
 * actor control outside fight levels and moves the panel to the origin. On hide it plays the exit
 * sound, restores control, moves the panel to 10000,10000 and hides its objects.
 */
using UnityEngine;

public class C_CommMainbgManager : MonoBehaviour {

	private static C_CommMainbgManager instance = null;
	public UnityEngine.GameObject bigBg_Go;
	public UnityEngine.GameObject huibg_go;
	public UnityEngine.GameObject m_title_bg;
	public UnityEngine.GameObject go;
	
	public static C_CommMainbgManager getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		if(this.bigBg_Go != null)
		{
			this.bigBg_Go.SetActive(false);
		}
		
		if(this.huibg_go != null)
		{
			this.huibg_go.SetActive(false);
		}
		// go has no null check here or in showAll and hideAll, so it must be assigned.
		go.SetActive(false);
	}
	
	public static bool g_isset = false;
	public static bool g_isshow = false;
	public static int show_in_type = 0;
	public static bool m_showtitlebg = false;
	public void UpdateShow()
	{
		if(g_isset)
		{
			g_isset = false;
			if(g_isshow)
			{
				if(m_title_bg != null)
				{
					if(m_showtitlebg)
					{
						m_title_bg.SetActive(true);
					}else
					{
						m_title_bg.SetActive(false);
					}
				}
				
				// Type 0 plays "UI_In" and type 1 plays "UI_InXY". Type 2 and any other value play
				// no animation and no sound.
				if(show_in_type == 0)
				{
					animation.Play("UI_In");
					
					G_MusicManager.playEffectMusic("sys104",true,false,0,0);
				}else if(show_in_type == 1)
				{
					animation.Play("UI_InXY");
					G_MusicManager.playEffectMusic("sys104",true,false,0,0);
				}else if(show_in_type == 2)
				{
				}
				
				if(G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_FIGHT)
				{
					Const.setGameActorControl(false);
				}
				
				// Only x and y change; the current z is kept.
				this.transform.localPosition = new Vector3(0,0,this.transform.localPosition.z);
				showAll();
			}else
			{
				G_MusicManager.playEffectMusic("sys109",true,false,0,0);
				
				Const.setGameActorControl(true);
				
				this.transform.localPosition = new Vector3(10000,10000,this.transform.localPosition.z);
				hideAll();
			}
		}
	}

	/// <summary>
	/// Returns huibg_go's UISprite, or null when huibg_go is not assigned.
	/// </summary>
	public UISprite GetHuibgSp()
	{
		UISprite result = null;
		
		if(result == null && huibg_go != null)
		{
			result = huibg_go.GetComponent<UISprite>();
		}
		return result;
	}
	
	public void showAll()
	{
		go.SetActive(true);
		if(this.bigBg_Go != null)
		{
			this.bigBg_Go.SetActive(true);
		}
		
		if(this.huibg_go != null)
		{
			this.huibg_go.SetActive(true);
			
			// When Effect_Level_Scene is 3, the gray background's color is left as is and the city
			// main camera stays on.
			if(Const.Effect_Level_Scene != 3)
			{
				GetHuibgSp().color = Color.white;
				
				if(G_CityManager.getInstance() != null)
				{
					G_CityManager.getInstance().ShowMainCamera(false);
				}
			}
		}
	}
	
	public void hideAll()
	{
		go.SetActive(false);
		if(this.bigBg_Go != null)
		{
			this.bigBg_Go.SetActive(false);
		}
		
		if(this.huibg_go != null)
		{
			this.huibg_go.SetActive(false);
		}
		
		// The city camera is turned back on whether or not showAll turned it off.
		if(G_CityManager.getInstance() != null)
		{
			G_CityManager.getInstance().ShowMainCamera(true);
		}
	}
	
	public static void SetShow(int m_show_in_type = 0, bool showtitlebg = false)
	{
		g_isshow = true;
		g_isset = true;
		show_in_type = m_show_in_type;
		m_showtitlebg = showtitlebg;
		instance.UpdateShow();
	}
	
	public static void SetHide()
	{
		g_isshow = false;
		g_isset = true;
		instance.UpdateShow();
	}
	
	public static void OnlyHideHuiGo()
	{
		if(instance.huibg_go != null)
		{
			instance.huibg_go.SetActive(false);
		}
	}
	
	public static void OnlyShowHuiGo()
	{
		if(instance.huibg_go != null)
		{
			instance.huibg_go.SetActive(true);
			
			if(Const.Effect_Level_Scene != 3)
			{
				instance.GetHuibgSp().color = Color.white;
			}
		}
	}
}
