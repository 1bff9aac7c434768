/*
 * Sets up a newbie gift button from the first item held among basic ids 220012 to 220016. When
 * such an item is held and the actor level reaches the item's level, the claimable marker shows.
 * When the level is too low, the required level shows as two digit sprites. When no such item is
 * held, only libao_wz_go shows. Other code sets the static isUpdate flag to refresh the button on
 * the next frame.
 */
using UnityEngine;


public class Z_Hall_XinShouLiBaoBtn : MonoBehaviour 
{
	public GameObject libao_wz_go;
	public GameObject kelingqu_go;
	public GameObject jilingqu_go;
	
	public UISprite num01_sp;
	public UISprite num02_sp;
	
	public static bool isUpdate = false;
	
	itemObject xinshoulibao_io;
	
	int libao_lv = 0;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void Init()
	{
		xinshoulibao_io = null;
		
		for(int i = 0; i < 5; i++)
		{
			int basic_id = 220012+i;
			
			xinshoulibao_io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(basic_id);
			
			if(xinshoulibao_io != null)
			{
				break;	
			}
		}


		if(xinshoulibao_io != null)
		{
			Z_Item_data itemData = xinshoulibao_io.Data as Z_Item_data;
			
			libao_lv = itemData.getLevel();
			
			if(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= libao_lv)
			{
				kelingqu_go.SetActive(true);
				jilingqu_go.SetActive(false);
			}
			else
			{
				kelingqu_go.SetActive(false);
				jilingqu_go.SetActive(true);
				
				// "d2" pads the level, so level 5 gives "05" and the sprites wz_libao_0 and
				// wz_libao_5. Only the first two characters are used.
				string lv = libao_lv.ToString("d2");
				
				num01_sp.spriteName = "wz_libao_"+lv.Substring(0,1);
				num02_sp.spriteName = "wz_libao_"+lv.Substring(1,1);
			}
			
			libao_wz_go.SetActive(false);
		}
		else
		{
			kelingqu_go.SetActive(false);
			jilingqu_go.SetActive(false);
			libao_wz_go.SetActive(true);
		}
	}
	
    // Update is called once per frame
    void Update()
	{
		if(isUpdate)
		{
			Init();
			
			isUpdate = false;
		}
    }
}
