/*
 * Tints eff_sp with the color that Init is given.
 */
using UnityEngine;

public class Z_OnlyItem_TaoZhuangEff : MonoBehaviour {
    public UISprite eff_sp;
	// Use this for initialization
	void Start () {
	
	}

    public void Init(Color32 color)
    {
        eff_sp.color = color;
    }
}
