/*
 * One tab button of the item-source panel. Clicking it calls show on the owning panel with this
 * button's type, and Select marks it as active or inactive.
 */
using UnityEngine;

public class Z_Tip_ItemFrom_FuncBtn : MonoBehaviour
{
    public Z_Tip_ItemFrom.SHOW_TYPE show_type;
    public UISprite bg_sp;
    public UILabel label;
    public UISprite wz_sp;

    public Z_Tip_ItemFrom itemfrom;
    // Use this for initialization
    void Start ()
    {
	
	}

    public void Select(bool isS)
    {
        if(isS)
        {
            bg_sp.spriteName = "com_bg_red01";
            // A selected button uses "com_bg_red01" with the label at y -7 and wz_sp at -3; an
            // unselected one sits 2 units lower, and z is kept in both cases.
            label.transform.localPosition = new Vector3(0, -7, label.transform.localPosition.z);
            wz_sp.transform.localPosition = new Vector3(0, -3, wz_sp.transform.localPosition.z);
        }
        else
        {
            bg_sp.spriteName = "com_bg_red02";
            label.transform.localPosition = new Vector3(0, -9, label.transform.localPosition.z);
            wz_sp.transform.localPosition = new Vector3(0, -5, wz_sp.transform.localPosition.z);
        }
    }

    void OnClick()
    {
        itemfrom.show(show_type);
    }
}
