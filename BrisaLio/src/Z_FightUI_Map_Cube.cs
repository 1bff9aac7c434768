/*
 * Sets up one minimap cell. A district id of 0 gets only the empty background. Any other id gets
 * the filled background, an icon from the district's scene icon id, and a top marker when it
 * equals the current district or the second district passed in.
 */
using UnityEngine;

public class Z_FightUI_Map_Cube : MonoBehaviour {

    public UISprite bg_sp;
    public UISprite up_sp;
    public UISprite up_up_sp;


	// Use this for initialization
	void Start () {
	
	}

    public void Init(int district_id, int current_district_id, int renwu_district_id)
    {
        // Both overlays are switched off first so a reused cube does not keep the icon or marker
        // from an earlier Init.
        up_sp.enabled = false;
        up_up_sp.enabled = false;

        if (district_id == 0)
        {
            bg_sp.spriteName = "map_lan";
        }
        else
        {
            bg_sp.spriteName = "map_lv";
            G_DistrictBaseInfo districtInformation = G_DistrictBaseInfoControl.getInstance().getDistrictBaseInfoForID(district_id);
            string iconID=string.Empty;
            if (districtInformation != null)
            {
                iconID = districtInformation.getSceneIconID();
            }
            int[] icons = Z_Tools.SplitStringToIntArray(iconID);
            // Only the first icon value is used, zero-padded to two digits; for example, 7 gives
            // map_tip_07.
            up_sp.spriteName = "map_tip_" + icons[0].ToString("d2");
            up_sp.enabled = true;
            // The current district is checked first, so it takes the self marker when both ids
            // match.
            if (district_id == current_district_id)
            {
                up_up_sp.spriteName = "map_self";
                up_up_sp.transform.localPosition = new Vector3(0, 0, 0);
                up_up_sp.enabled = true;
            }
            else if (district_id == renwu_district_id)
            {
                up_up_sp.spriteName = "map_renwu";
                up_up_sp.transform.localPosition = Vector3.zero;
                up_up_sp.enabled = true;
            }
        }


       
    }
    
}
