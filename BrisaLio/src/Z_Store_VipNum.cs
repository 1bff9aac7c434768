using UnityEngine;

/// <summary>
/// Shows a VIP level as one sprite named from the two-digit level, toggles a glow effect and picks
/// a background tier.
/// </summary>
public class Z_Store_VipNum : MonoBehaviour {

    public UISprite one_sp;
    public UISprite ten_sp;
    public UISprite vip_bg_sp;

    public GameObject my_vip_eff_go;

    void Start() {

    }

    public void Init(int num) {
        // Both branches use the same "vip_special_" sprite, e.g. 12 gives "vip_special_12".
        // Two-digit levels get a 45-wide scale and one-digit levels 28.
        if (num >= 10) {
            int _one = num % 10;
            int _ten = num / 10;
            one_sp.enabled = false;
            ten_sp.spriteName = "vip_special_" + num.ToString("d2");
            ten_sp.transform.localScale = new Vector3(45,38,0);
        } else {
            one_sp.enabled = false;
            ten_sp.spriteName = "vip_special_" + num.ToString("d2");
            ten_sp.transform.localScale = new Vector3(28, 38, 0);
        }
        // The effect is first switched off, then back on only for levels above 0.
        if (my_vip_eff_go != null) {
            my_vip_eff_go.SetActive(false);
        }
        if (num > 0 && my_vip_eff_go != null) {
            my_vip_eff_go.SetActive(true);
        }
        UpdateVipBg(num);
    }
    public void UpdateVipBg(int num)
    {
        if (vip_bg_sp != null)
        {
            // Tiers go in threes up to 12: 0 to 3, 4 to 6, 7 to 9, 10 to 12. Then 13 and 14 share
            // one tier and anything above 14 uses the last one, so level 7 gets "vip_di_03".
            if(num <= 3)
            {
                vip_bg_sp.spriteName = "vip_di_01";
            }
            else if (num <= 6)
            {
                vip_bg_sp.spriteName = "vip_di_02";
            }
            else if (num <= 9)
            {
                vip_bg_sp.spriteName = "vip_di_03";
            }
            else if (num <= 12)
            {
                vip_bg_sp.spriteName = "vip_di_04";
            }
            else if (num <= 14)
            {
                vip_bg_sp.spriteName = "vip_di_05";
            }
            else
            {
                vip_bg_sp.spriteName = "vip_di_06";
            }
        }
    }
}
