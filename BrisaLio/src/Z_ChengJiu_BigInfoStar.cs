/*
 * Shows an achievement's quality as a row of stars: quality q turns on the first q+1 star sprites
 * and places them 35 units apart, centered on x = 70.
 */
using UnityEngine;

public class Z_ChengJiu_BigInfoStar : MonoBehaviour {
    public UISprite[] star_sps;

    // Use this for initialization
    void Start()
    {
	
    }

    public void ChengjiuQuality(int chengjiu_quality)
    {
        // All stars are hidden first so a lower quality on a reused card does not leave extra
        // stars on.
        for (int i =0;i < star_sps.Length ;i++ )
        {
            star_sps[i].enabled = false;
        }

        // Quality 2 enables stars 0, 1 and 2; the array must hold at least quality + 1 sprites.
        for (int j = 0; j < chengjiu_quality + 1;j++ )
        {
            star_sps[j].enabled = true;
        }

        // Only qualities 0 to 4 get positions; quality 1, for example, puts two stars at 52.5 and
        // 87.5, each 17.5 from the center at 70.
        if(chengjiu_quality == 0)
        {
            star_sps[0].transform.localPosition = new Vector3(70,0,0);
        }
        else if (chengjiu_quality == 1)
        {
            star_sps[0].transform.localPosition = new Vector3(52.5f, 0, 0);
            star_sps[1].transform.localPosition = new Vector3(87.5f, 0, 0);
        }
        else if (chengjiu_quality == 2)
        {
            star_sps[0].transform.localPosition = new Vector3(35, 0, 0);
            star_sps[1].transform.localPosition = new Vector3(70, 0, 0);
            star_sps[2].transform.localPosition = new Vector3(105, 0, 0);
        }
        else if (chengjiu_quality == 3)
        {
            star_sps[0].transform.localPosition = new Vector3(17.5f, 0, 0);
            star_sps[1].transform.localPosition = new Vector3(52.5f, 0, 0);
            star_sps[2].transform.localPosition = new Vector3(87.5f, 0, 0);
            star_sps[3].transform.localPosition = new Vector3(122.5f, 0, 0);
        }
        else if (chengjiu_quality == 4)
        {
            star_sps[0].transform.localPosition = new Vector3(0, 0, 0);
            star_sps[1].transform.localPosition = new Vector3(35, 0, 0);
            star_sps[2].transform.localPosition = new Vector3(70, 0, 0);
            star_sps[3].transform.localPosition = new Vector3(105, 0, 0);
            star_sps[4].transform.localPosition = new Vector3(140, 0, 0);
        }
        
    }
}
