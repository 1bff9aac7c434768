/*
 * Shows a card's locked state: type 1 draws the required level as digit sprites, and a type above
 * 1 shows the alternate object instead.
 */
using UnityEngine;

public class Z_CangBao_IsOpen : MonoBehaviour 
{
	public UISprite num01_sp;
	public UISprite num02_sp;
	public Transform wz_tran;

	public GameObject renwu_go;

	void Start () 
	{
	
	}

	public void Init(int open_lv ,int type = 0)
	{
		// Both overlays are hidden first, so type 0 leaves nothing shown.
		wz_tran.gameObject.SetActive(false);

		if( renwu_go != null )
		{
			renwu_go.SetActive(false);
		}

		if( type == 1)
		{
			wz_tran.gameObject.SetActive(true);

			string str_01 = open_lv.ToString();

			// For two or more digits, only the first two are used, each prefixed with 0. A level
			// of 25 gives sprites 02 and 05.
			if( open_lv >= 10 )
			{
				num01_sp.enabled    = true;

				string str_02 = str_01.Substring(0,1);
				string str_03 = str_01.Substring(1,1);
				
				num01_sp.spriteName = "0" + str_02;
				num02_sp.spriteName = "0" + str_03;
				
				// The text shifts further right when two digits are shown.
				wz_tran.localPosition = new Vector3(20,0,0);
			}
			else
			{
				// Single digits use only the second sprite. Format d2 pads them, so a level of 7
				// gives 07.
				num01_sp.enabled = false;
				num02_sp.spriteName = open_lv.ToString("d2");

				wz_tran.localPosition = new Vector3(12,0,0);
			}
		}
		else if ( type > 1 )
		{
			if( renwu_go != null )
			{
				renwu_go.SetActive(true);
			}
		}
	}


}
