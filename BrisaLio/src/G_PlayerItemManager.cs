/*
 * One character slot. setSmallPlayerInfo stores the info and redraws the slot. Null info shows the
 * create prompt. Real info shows the name with the level and a type icon. changeSelectState swaps
 * the plain and selected backgrounds and shows the delete button only when selected. Start hides
 * both the prompt and the info until data is given.
 */
using UnityEngine;

public class G_PlayerItemManager : MonoBehaviour
{
    private const float showPX = 0f;
    private const float showPY = 0f;
    private const float hidePX = 100000f;
    private const float hidePY = 100000f;

    private const string type_ck = "type_ck_01";
    private const string type_xxs = "type_xss_01";
    private const string type_mx = "type_mx_01";

    private const string fg_normal = "bg_playerName";
    private const string fg_select = "bg_playerNameSelect";

    public Transform createLabel;
    public GameObject playerbaseInfo;
    public UISprite typeIcon;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UISprite m_bg;
    public UISprite m_selectbg;
    public GameObject m_shanchubtn;

    private AccSmallPlayerInfo playerInfo;

    public void setSmallPlayerInfo(AccSmallPlayerInfo playerInfo)
    {
        this.playerInfo = playerInfo;
        refreshUI();
    }

    public AccSmallPlayerInfo getSmallPlayerInfo()
    {
        return playerInfo;
    }

    public void changeSelectState(bool isSelect)
    {
        if (isSelect)
        {
            m_bg.enabled = false;
            m_selectbg.enabled = true;
            
            m_shanchubtn.SetActive(true);
        }
        else
        {
            m_bg.enabled = true;
            m_selectbg.enabled = false;
            m_shanchubtn.SetActive(false);
        }
    }

    /**
     * 刷新UI
     */
    private void refreshUI()
    {
        if (playerInfo == null)
        {
            // With no character in this slot, the create prompt is shown instead of the info.
            playerbaseInfo.SetActive(false);
            
            createLabel.gameObject.SetActive(true);
        }
        else
        {
            createLabel.gameObject.SetActive(false);

            // For example, name "A" at level 12 gives "A  Lv.12", with two spaces.
            nameLabel.text = playerInfo.name + "  Lv." + playerInfo.level;

            // Types 2, 1 and 4 pick their icons. Any other type keeps whatever icon was set
            // before.
            if (playerInfo.type == 2)
            {
                typeIcon.spriteName = type_xxs;
            }
            else if (playerInfo.type == 1)
            {
                typeIcon.spriteName = type_ck;
            }
            else if (playerInfo.type == 4)
            {
                typeIcon.spriteName = type_mx;
            }

            playerbaseInfo.SetActive(true);
        }
    }
    // Use this for initialization
    void Start()
    {
        // Start runs once before the first frame. A setSmallPlayerInfo call made before then is
        // hidden again here.
        playerbaseInfo.SetActive(false);
        createLabel.gameObject.SetActive(false);
    }
}
