/*
 * Fills the icon of an item cell. SetIcon initialises the shared item display and, for type 1
 * items, sets the upgrade arrow and the enhancement-level digits. setSoulIcon swaps the normal
 * icon for an animated soul icon when the item is a soul. The two methods are independent, and
 * each one sets or clears only its own sprites.
 */
using UnityEngine;

public class SL_DragItemSprite : MonoBehaviour
{
	public GameObject ico_soul_go;
	public UISprite m_sprGoodsIcon;
	public UISprite soul_ico;
	public UISprite soul_lv_ico;
    public UISprite soul_kind;
	private UISpriteAnimation soul_ico_ani;

    public Z_OnlyItem only_item;
    public GameObject other_go;

    public Transform strengthNum_tran;
    public UISprite strength_num01;
    public UISprite strength_num02;
    public UISprite equip_up_jiantou;


    public void SetIcon(itemObject io)
    {
        // The badge and the arrow are hidden up front, so a cell reused for a null or non-type-1
        // item shows neither from its previous content.
        strengthNum_tran.gameObject.SetActive(false);
        equip_up_jiantou.enabled = false;

        only_item.Init(io, 0, false);

        if (io != null && io.type == 1)
        {
            // The arrow is shown exactly when the item reports isMoTie.
            bool isMoTie = io.isMoTie();
            if (isMoTie)
            {
                if (equip_up_jiantou)
                {
                    equip_up_jiantou.enabled = true;
                }
            }
            else
            {
                if (equip_up_jiantou)
                {
                    equip_up_jiantou.enabled = false;
                }
            }

            Z_Equip equip_data = (Z_Equip)io.Item;

            if (equip_data != null)
            {
                if (equip_data.EnhancedLevel > 0)
                {
                    string temp = equip_data.EnhancedLevel.ToString();
                    float posX = 0f;
                    // A one-digit level uses only the first digit sprite, at x = 11. A two-digit
                    // level is split into tens and ones, at x = 2. Level 7 gives Enhanced_7 alone,
                    // and level 12 gives Enhanced_1 followed by Enhanced_2.
                    if (temp.Length == 1)
                    {
                        posX = 11f;
                        strength_num01.spriteName = "Enhanced_" + equip_data.EnhancedLevel.ToString();
                        strength_num01.enabled = true;
                        strength_num02.enabled = false;
                    }
                    else
                    {
                        posX = 2f;
                        strength_num02.spriteName = "Enhanced_" + equip_data.EnhancedLevel % 10;
                        strength_num01.spriteName = "Enhanced_" + equip_data.EnhancedLevel / 10;
                        strength_num01.enabled = true;
                        strength_num02.enabled = true;
                    }
                    strengthNum_tran.localPosition = new Vector3(posX, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);

                    strengthNum_tran.gameObject.SetActive(true);
                }
                else
                {
                    strengthNum_tran.gameObject.SetActive(false);
                }
            }


        }
      

    }

    public void setSoulIcon(bool isSoul, itemObject io)
    {
        
        Z_Soul cSoul=null;
        hunshuxing_Data cHssd = null;
        int nLevel = 0;
        int kind1 = 1;
        // Soul data is read only when an item is given and isSoul is set. soul_kind is shown only
        // for kinds above 1, and the animation component is cached on first use.
        if (io != null && isSoul)
        {
           cHssd = (hunshuxing_Data)io.Data;
           cSoul = (Z_Soul)io.Item;
           nLevel = cSoul.lv;
           kind1 = cHssd.getKind1();

           soul_kind.enabled = cHssd.getKind() > 1 ? true : false;

			if (soul_ico_ani == null) 
				soul_ico_ani = soul_ico.GetComponent<UISpriteAnimation> ();
        }

        if (isSoul)
        {


            UIAtlas uiAtlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
            soul_ico.atlas = uiAtlas;
           
			// Sprite and animation names come from the kind written as two digits. Kind 3 gives
			// the first frame soul_kind_03_000, the prefix soul_kind_03 and 20 frames per second;
			// other kinds run at 10.
			string soulString = "soul_kind_"+ cHssd.getKind().ToString("d2");
            soul_ico.spriteName = soulString + "_000";

			UISpriteAnimation ss = soul_ico.GetComponent<UISpriteAnimation> ();
			ss.namePrefix = soulString;

            soul_kind.atlas = uiAtlas;
            soul_kind.spriteName = "soul_kind1_" + cHssd.getKind1().ToString("d2");           
            soul_kind.depth = 5;

            soul_ico.depth = 10;
			ss.framesPerSecond = cHssd.getKind () == 3 ? 20 : 10;
           soul_ico.transform.localScale = new Vector3(50f,50f,1f);
			ss.enabled = true;

            // The soul icon and the normal icon are mutually exclusive: whenever one is shown, the
            // other is hidden.
            ico_soul_go.SetActive(true);
            m_sprGoodsIcon.enabled = false;
        }
        else
        {
            ico_soul_go.SetActive(false);
            m_sprGoodsIcon.enabled = true;
        }

    }
}
