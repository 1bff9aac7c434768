/*
 * Maps a 1-based level number onto the 0-based dians array. For example, level 3 sets entries 0
 * and 1 to state 1, entry 2 to state 2 and all later entries to state 0.
 */
using UnityEngine;

public class Z_DiYu_CengDianManager : MonoBehaviour {

    public Z_DiYu_CengDian[] dians;

    private void Start () {
	
	}
	 

    public void UpdateDian(int huo_dian_ceng)
    {
        int huo_dian_index = huo_dian_ceng - 1;
        for (int i = 0; i < dians.Length; i++)
        {
            if (i == huo_dian_index)
            {
                dians[i].Init(2);
            }
            else if (i < huo_dian_index)
            {
                dians[i].Init(1);
            }
            else
            {
                dians[i].Init(0);
            }
        }
    }
}
