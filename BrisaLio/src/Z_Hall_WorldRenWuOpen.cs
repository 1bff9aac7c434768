/*
 * Plays a world-task banner whenever Const.isShowWorldRW is set. Two background halves scale out
 * from width 1 to 180, with the right half mirrored through a negative x. The main content then
 * appears and stays for about 4 seconds before the banner hides.
 */
using UnityEngine;


public class Z_Hall_WorldRenWuOpen : MonoBehaviour 
{
	public UISprite l_bg_sp;
	public UISprite r_bg_sp;
	
	public GameObject main_go;
	
	public GameObject pos_go;
	
	bool isShow = false;
	
	Vector3 l_end_scale = new Vector3(180,76,1);
	Vector3 r_end_scale = new Vector3(-180,76,1);
	
	float wait = 0;
	
	int anim_index = 0;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void show()
	{
		pos_go.SetActive(true);
		
		wait = 0;
		anim_index = 1;
		
		// Starting at x = 1 and growing at 720 per second, the opening takes about 0.25 seconds.
		l_bg_sp.transform.localScale = new Vector3(1,l_end_scale.y,l_end_scale.z);
		r_bg_sp.transform.localScale = new Vector3(-1,r_end_scale.y,r_end_scale.z);
		
		main_go.SetActive(false);
		
		isShow = true;
		
		// Every show also calls SetShiJieTiXing and plays the sound.
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().SetShiJieTiXing();
		
		G_MusicManager.playEffectMusic("sys07", true);
	}
	
	public void hide()
	{
		pos_go.SetActive(false);
		
		wait = 0;
		anim_index = 0;
		
		isShow = false;
	}
	
    // Update is called once per frame
    void Update()
	{
        if(Const.isShowWorldRW)
		{
			show();
			
			Const.isShowWorldRW = false;
		}
		
		if(isShow)
		{
			if(anim_index == 1)
			{
				l_bg_sp.transform.localScale = Vector3.MoveTowards(l_bg_sp.transform.localScale,l_end_scale,720*Time.deltaTime);
				r_bg_sp.transform.localScale = Vector3.MoveTowards(r_bg_sp.transform.localScale,r_end_scale,720*Time.deltaTime);
				
				// MoveTowards stops exactly at 180, so this check catches the arrival.
				if(l_bg_sp.transform.localScale.x >= 180)
				{
					main_go.SetActive(true);
					
					anim_index = 2;
				}
			}
			else if(anim_index == 2)
			{
				wait += Time.deltaTime;
				
				if(wait > 4)
				{
					wait = 0;
					
					hide();
				}
			}
		}
    }
}
