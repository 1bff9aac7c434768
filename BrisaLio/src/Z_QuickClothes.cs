/*
 * Debug key handler that swaps a whole outfit through the Z_Clothes component on the same object.
 * F1, F2 or F3 picks variant 1 to 3, and that variant is applied to parts 0 through 19 for the
 * current set number and profession.
 */
using UnityEngine;

public class Z_QuickClothes : MonoBehaviour {
	public enum PLAYER_KIND
	{
		CK = 1,
		XSS = 2,
		WD = 3,
		MX = 4,
	}

	public int tao_num = 1;
	public PLAYER_KIND profession = PLAYER_KIND.CK;
	
	private int hao_num;
	
	private Z_Clothes clothes;
	
	private void Start()
	{
		clothes = transform.GetComponent<Z_Clothes>();
		MainBone_tran = transform.FindChild("MainBone");
	}
	private Transform MainBone_tran;
	private void OnGUI()
	{
		if (Input.GetKeyDown(KeyCode.F1))
		{
			hao_num = 1;
			for (int i = 0; i < 20; i++)
			{
				ChangeClothes(tao_num, hao_num, i);
			}
		}
		
		if (Input.GetKeyDown(KeyCode.F2))
		{
			hao_num = 2;
			for (int i = 0; i < 20; i++)
			{
				ChangeClothes(tao_num, hao_num, i);
			}
		}

		if (Input.GetKeyDown(KeyCode.F3))
		{
			hao_num = 3;
			for (int i = 0; i < 20; i++)
			{
				ChangeClothes(tao_num, hao_num, i);
			}
		}
	}
	private void ChangeClothes(int surface_taonum, int surface_haonum, int part_index)
	{
		string part_index_to_str;
		string path;
		part_index_to_str = "part" + part_index.ToString("d2");
		
		path = string.Empty;
		
		if (profession == PLAYER_KIND.CK)
		{
			// CK caps set numbers above 3 at 3, except 1000, which passes through; XSS and MX cap
			// the same way with no exception, and WD is not capped.
			if (surface_taonum > 3 && surface_taonum != 1000)
			{
				surface_taonum = 3;
			}
			
			path = "CK_";
		}
		else if (profession == PLAYER_KIND.XSS)
		{
			if (surface_taonum > 3)
			{
				surface_taonum = 3;
			}

			path = "XSS_";
		}
		else if (profession == PLAYER_KIND.WD)
		{
			path = "WD_";
		}
        else if (profession == PLAYER_KIND.MX) {
            if (surface_taonum > 3) {
                surface_taonum = 3;
            }
            path = "MX_";
        }
		
		// For CK, set 5, variant 2, part 7, this gives CK_03_02_07, applied to slot part07.
		path += surface_taonum.ToString("d2") + "_" + surface_haonum.ToString("d2") + "_" + part_index.ToString("d2");

		// For CK only, part 0 goes to slot part00_L instead of part00.
		if(path.Contains("CK")&&part_index_to_str.Contains("part00"))
		{
			clothes.ChangeClothes(part_index_to_str+"_L", path);
		}
		else
		{
			clothes.ChangeClothes(part_index_to_str, path);
		}
	}
}
