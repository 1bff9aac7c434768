/*
 * Draws a number as separate digit sprites next to a heal or energy icon, coloured by the "addhp"
 * or "addsp" type in the split string.
 */
using UnityEngine;

public class Z_FightUI_Actornum : MonoBehaviour {
    public UISprite[] num_sps;

    public UISprite icon;

    void Start () {

    }

	// Use this for initialization
    public void Init(string str) {
        string[] str_array = Z_Tools.SplitStringToArray(str);
        gameObject.SetActive(true);

        gameObject.transform.localScale=new Vector3(0.6f,0.6f,0.6f);

        for (int i = 0; i < num_sps.Length; i++) {
            num_sps[i].enabled = false;
        }

        string num_str = str_array[1];
        int au = 0;

        // Walks the digits right to left, so num_sps[0] holds the units. "123" sets sprites 0, 1
        // and 2 to num_04_3, num_04_2 and num_04_1; digits beyond the sprite count are dropped.
        for (int i = num_str.Length - 1; i >= 0; i--) {
            if (au < num_sps.Length) {

                if (str_array[0].Equals("addhp"))
                {
                    num_sps[au].color = Color.green;
                }
                else if (str_array[0].Equals("addsp"))
                {
                    num_sps[au].color = Z_Tools.ConvertColor(new Vector4(75f, 181f, 255f, 255f));
                }
                
                num_sps[au].spriteName = "num_04_" + num_str.Substring(i, 1);
                num_sps[au].enabled = true;
                au++;
            }
        }

        if (str_array[0].Equals("addhp"))
        {
            icon.spriteName = "huixue";
        }
        else if (str_array[0].Equals("addsp"))
        {
            icon.spriteName = "huiqi";
        }

        // The icon moves 16 units further left per digit, starting from -34: three digits put it
        // at x -82.
        icon.transform.localPosition = new Vector3(-34 - 16 * num_str.Length, icon.transform.localPosition.y, icon.transform.localPosition.z);
	}
}
