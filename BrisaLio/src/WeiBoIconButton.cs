/*
 * Switches a portrait between the player's profession sprite and an external texture shown on
 * tex_go's material; ClearIcon returns to the sprite.
 */
using UnityEngine;

public class WeiBoIconButton : MonoBehaviour {
    
    public UISprite touxiang_sp;

    public GameObject tex_go;

    Material icon_material;

	// Use this for initialization

    void Awake() {
        if (tex_go != null) {
            // Cached once so later texture swaps reuse the same material; stays null when tex_go
            // is unassigned.
            icon_material = tex_go.renderer.material;
        }
    }
	
    //touxiang
    public void ChangeGameIcon() {//icon_02
        touxiang_sp.spriteName = "icon_0" + Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
    }
    public void ChangeOtherIcon(Texture2D tex) {
        icon_material.mainTexture = tex;
        if (tex_go!=null)
        {
            tex_go.SetActive(true);
        }
        touxiang_sp.enabled = false;
    }
    public void ClearIcon()
    {
        if (tex_go != null)
        {
            tex_go.SetActive(false);
        }
        touxiang_sp.enabled = true;
    }
}
