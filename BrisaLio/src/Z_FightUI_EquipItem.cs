/*
 * Manages the fight UI's three item buttons. Init either hides all three, in certain server modes,
 * sub-states and world boss levels, or passes the player's three equipped item strings to the
 * buttons. It also places the first two buttons by screen aspect ratio. Setting the static
 * UpdateEquipItem makes Update rerun Init without resetting cooldowns. Update also opens guide 112
 * once, after a three-second delay, and later closes or destroys it. isCanUseItem and UseItem map
 * indexes 0 to 2 to the buttons.
 */
using UnityEngine;

public class Z_FightUI_EquipItem : MonoBehaviour 
{
    public Z_FightUI_EquipItemButton button_item_01;
    public Z_FightUI_EquipItemButton button_item_02;
    public Z_FightUI_EquipItemButton button_item_03;

    public static bool UpdateEquipItem = false;
	// Use this for initialization
	void Start () 
    {
        Init(true);
        // m_cancheck turns true after 3 s, so the guide check in Update waits until then.
        this.Invoke("cancheck", 3f);
	}

    public void Init(bool isResetCD)
    {

        if (BattleZoneManager.getInstants().isServerMode == 3 || G_GameDataCentre.isFututa || BattleZoneManager.getInstants().subState == 16 || BattleZoneManager.getInstants().subState == 15 || BattleZoneManager.getInstants().subState == 17 || G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
        {
            button_item_01.gameObject.SetActive(false);
            button_item_02.gameObject.SetActive(false);
            button_item_03.gameObject.SetActive(false);
        }else
        {
            // getEquipItem must return at least three entries.
            string[] equip_items = Z_Player_Manager.getInstants().getPlayeInfo().getEquipItem();
            button_item_01.Init(equip_items[0], isResetCD);
            button_item_02.Init(equip_items[1], isResetCD);
            button_item_03.Init(equip_items[2], isResetCD);
        }

        // Height over width times 100. A 720 by 1280 screen gives 56 and falls to the last branch,
        // while 1536 by 2048 gives 75 and takes the first. The first two branches set the same
        // positions.
        int level = (int)((float)Screen.height / (float)Screen.width * 100);
        if (level > 70 && level <= 75)
        {
            button_item_01.transform.localPosition = new Vector3(0, button_item_01.transform.localPosition.y, button_item_01.transform.localPosition.z);
            button_item_02.transform.localPosition = new Vector3(-78, button_item_02.transform.localPosition.y, button_item_02.transform.localPosition.z);
        }else if(level > 58 && level <= 70){
            button_item_01.transform.localPosition = new Vector3(0, button_item_01.transform.localPosition.y, button_item_01.transform.localPosition.z);
            button_item_02.transform.localPosition = new Vector3(-78, button_item_02.transform.localPosition.y, button_item_02.transform.localPosition.z);

        } else {
            button_item_01.transform.localPosition = new Vector3(20, button_item_01.transform.localPosition.y, button_item_01.transform.localPosition.z);
            button_item_02.transform.localPosition = new Vector3(-58, button_item_02.transform.localPosition.y, button_item_02.transform.localPosition.z);

        }


        // Cleared after re-initialising, so one static request causes one rerun.
        UpdateEquipItem = false;
    }
    bool m_cancheck;

    public C_GuideFrameMono m_guide;
    public static bool g_hideaddxue = false;

    void Update () 
    {
        if (UpdateEquipItem)
        {
            Init(false);
        }

        // The guide shows when the first button has items, guide 112 is unfinished, and HP is
        // below 70% of max. It is marked finished before showing, so the condition fails from then
        // on.
        if(m_cancheck && button_item_01.item_num > 0  &&  Z_Player_Manager.getInstants().getPlayer_GuideInfo() != null && !Z_Player_Manager.getInstants ().getPlayer_GuideInfo ().GetGuideIsFinis (112) && Z_Player_Manager.getInstants().GetMaxHp() * 0.7f > Z_Player_Manager.getInstants().GetCurrentHp() && m_guide != null && m_guide.gameObject != null)
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(112);
            Guide curguide = GuideControl.getInstance().GetGuideById(112);
            m_guide.gameObject.SetActive(true);
            m_guide.show(6, Vector3.one, curguide.getGuide_value());
            m_guide.setshoudian(Vector3.one);
        }

        // Closes the open guide once the first button is in cooldown or its type 11 item has been
        // used.
        if (button_item_01.isCD || button_item_01.guide_is_hulu_use)
        {
            if (m_guide != null && m_guide.gameObject.activeSelf)
            {
                m_guide.gameObject.SetActive(false);
            }
        }

        if (Z_FightUI_EquipItem.g_hideaddxue)
        {
            Z_FightUI_EquipItem.g_hideaddxue = false;
            if(null != m_guide )
            {
                // Unity treats a destroyed object as null, so the later m_guide checks stop
                // matching.
                GameObject.Destroy(m_guide.gameObject);
            }
        }
	}

    public bool isCanUseItem(int type)
    {
        if (type == 0)
        {
            return button_item_01.isCanUse();
        }else if(type == 1)
        {
            return button_item_02.isCanUse();
        }else if(type == 2)
        {
            return button_item_03.isCanUse();
        }
        // Any other index reports false, and UseItem ignores it.
        return false;
    }

    public void UseItem(int type)
    {
        if (type == 0)
        {
            button_item_01.OnClick();
        }else if(type == 1)
        {
            button_item_02.OnClick();
        }else if(type == 2)
        {
            button_item_03.OnClick();
        }
    }

    public void cancheck()
    {
        m_cancheck = true;
    }
}
