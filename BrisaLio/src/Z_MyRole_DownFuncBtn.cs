/*
 * Shows a bottom function button as either unlocked (white, clickable) or locked (gray, collider
 * disabled, with an overlay explaining the unlock condition).
 */
using UnityEngine;

public class Z_MyRole_DownFuncBtn : MonoBehaviour {

    public BoxCollider box_c;
    public UISprite bg_sp;

    public Z_MyRole_FuncOpen func_open;

    public bool isOpen;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// type and ji_num only affect the locked state, where they are passed to the overlay. With the
    /// defaults of 0, the overlay's Init changes neither of its children.
    /// </summary>
    public void Init(bool isOpen ,int type = 0 , int  ji_num = 0) 
    {

        this.isOpen = isOpen;

        if (isOpen)
        {
            if (func_open != null)
            {
                func_open.gameObject.SetActive(false);
            }
            
            box_c.enabled = true;
            bg_sp.color = Color.white;
        }
        else {
            if (func_open != null)
            {
                func_open.gameObject.SetActive(true);
                func_open.Init(type, ji_num);
            }
            // Turning off the collider stops the button from receiving clicks.
            box_c.enabled = false;
            bg_sp.color = Color.gray;
        }
    }
}
