/*
 * Drives a four-tier activity chest panel. Tier i (0–3) needs baoxiangNum[i] points, and SetValue
 * refreshes that tier's label, colour, progress bar and claim button from a shared per-tier state
 * array whose values are 0, 1 or 2. SetXianShiBaoXiang stores that array and selects the first
 * tier shown, SetHuoYueZhi supplies the current points, and SetBaoxiangSprite styles each chest
 * icon. After a claim, BaoxiangFanYe marks the tier 2 and picks another tier, and Update then
 * lerps the scroll bar toward it over one second before switching. GL_UICenterOnChild also calls
 * SetValue when it snaps to a child, and it is disabled while that animation runs.
 */
using UnityEngine;

public class GL_BaoXiangManager : MonoBehaviour
{
    public UISprite btnSprite;
    public UISprite[] btnName;
    public GameObject texiaoBtn;
    public Collider btnCollider;
    public UILabel jieLabel;
    public UILabel dangqianLabel;
    public UILabel zongLabel;
    public UISprite jindutiaoSprite;
    public UIScrollBar scrollBar;
    public UISprite[] baoxiangSprite;
    public Collider[] baoxiangBtn;
    public GameObject[] jiantouObj;
    public GameObject[] texiaoObj;
    public GameObject huoyuePanel;
    public Player_Activiybouns_Manager pam;
    public GL_UICenterOnChild uiCenter;
    /// <summary>
    /// Tier currently displayed; Update does nothing while it is above 3.
    /// </summary>
    public int m_iBaoxiangID;

    /// <summary>
    /// Tier whose scroll pair Update restores when bfirst is set; updated by SetXianShiBaoXiang and
    /// at the end of each animation.
    /// </summary>
    private int m_iDangqianID;
    /// <summary>
    /// Held by reference, so the state 2 written by BaoxiangFanYe is visible in the caller's array.
    /// </summary>
    private int[] baoxiangState;
    private int[] baoxiangNum = new int[] { 40, 60, 80, 100 };
    private string[] baoxiangSpriteName = new string[] { "chengjiu_baoxiang01_02", "chengjiu_baoxiang02_02", "chengjiu_baoxiang03_02", "chengjiu_baoxiang04_02" };

    private string[] m_strBtnSprite = new string[] { "new_ui_btn_bgA_01", "new_ui_btn_bgA_03" };
    private string[] m_strBtnName = new string[] { "wz_lingqu", "wz_yilingqu" };

    private int m_iDangQianZhi;
    private int m_iZongZhi;

    private bool m_bFanYe = false;
    private float m_fTimeFanYe;

    /// <summary>
    /// Pairs per tier: index tier*2 is the scrollValue and tier*2+1 the barSize, e.g. tier 2 uses
    /// 0.6972368 and 0.2818698.
    /// </summary>
    private float[] m_scrollBarValue = new float[] {0.0f, 0.2160065f, 
                                                    0.3027599f, 0.3630649f,
                                                    0.6972368f, 0.2818698f,
                                                    1.0f, 0.216006f}; 

    private Color[] m_color = new Color[] { Color.white,
                                            new Color32(51,137,255,255),
                                            new Color32(243,108,255,255),
                                            new Color32(255,202,59,255)};

    /// <summary>
    /// Start and target tiers of the scroll animation, -1 while none is running; BaoxiangFanYe
    /// relies on the target being -1 on entry.
    /// </summary>
    private int m_iKaiShiID = -1;
    private int m_iMuBiaoID = -1;
    /// <summary>
    /// bfirst means the stored scroll pair still has to be applied; ffirst keeps the barSize that
    /// SetXianShiBaoXiang wrote.
    /// </summary>
    private bool bfirst = true;
    private float ffirst;

    private void Start()
    {

    }

    /// <summary>
    /// Re-arms the initial scroll placement and disables centering until Update has restored the
    /// position.
    /// </summary>
    public void clear()
    {
        bfirst = true;
        m_iMuBiaoID = -1; 
        m_iKaiShiID = -1;
         
        uiCenter.enabled = false;
    }

    void Update()
    {
        if (m_iBaoxiangID > 3)
        {
            return;
        }

        // Each arrow is hidden when the bar sits exactly at its end.
        if (scrollBar.scrollValue == 0)
        {
            jiantouObj[0].SetActive(false);
        }
        else
        {
            jiantouObj[0].SetActive(true);
        }


        if (scrollBar.scrollValue == 1)
        {
            jiantouObj[1].SetActive(false);
        }
        else
        {
            jiantouObj[1].SetActive(true);
        }

        // Once barSize has moved away from the value recorded in ffirst, the tier's pair is
        // written again and centering is turned back on.
        if (bfirst && ffirst != scrollBar.barSize && m_iDangqianID != -1)
        {
            scrollBar.scrollValue = m_scrollBarValue[m_iDangqianID * 2];
            scrollBar.barSize = m_scrollBarValue[m_iDangqianID * 2 + 1];
            bfirst = false;

            uiCenter.enabled = true;
        }



        if (!m_bFanYe)
        {
            return;
        }


        // After one second the target becomes the shown tier, the chest colliders are re-enabled,
        // and bfirst lets the block above settle the bar on a later frame.
        if (m_fTimeFanYe >= 1.0f)
        {
            SetValue(m_iMuBiaoID);

            m_bFanYe = false;
            bfirst = true;
            m_iDangqianID = m_iMuBiaoID;
            m_fTimeFanYe = 0;
            m_iMuBiaoID = -1;
            m_iKaiShiID = -1;

            foreach (Collider go in baoxiangBtn)
            {
                go.enabled = true;
            }
        }
        m_fTimeFanYe += Time.deltaTime;
        if (m_bFanYe && m_iKaiShiID != -1)
        {
            // t is elapsed seconds; e.g. 0.5 s from tier 0 to tier 2 gives lerp(0, 0.6972368, 0.5)
            // ≈ 0.349.
            scrollBar.scrollValue = Mathf.Lerp(m_scrollBarValue[m_iKaiShiID * 2], m_scrollBarValue[m_iMuBiaoID * 2], m_fTimeFanYe / 1.0f);
            scrollBar.barSize = Mathf.Lerp(m_scrollBarValue[m_iKaiShiID * 2 + 1], m_scrollBarValue[m_iMuBiaoID * 2 + 1], m_fTimeFanYe / 1.0f);
        }
    }

    /// <summary>
    /// num above 3 is ignored. When bfirst is set, the scroll pair is written immediately and its
    /// barSize is saved in ffirst.
    /// </summary>
    public void SetXianShiBaoXiang(int num,int[] state)
    {
        if (num > 3)
        {
            return;
        }
        m_iDangqianID = num;

        baoxiangState = state;
         SetValue(num);
         if (bfirst)
         {
             num = num * 2;

             scrollBar.scrollValue = m_scrollBarValue[num];

             scrollBar.barSize = m_scrollBarValue[num + 1];

             ffirst = m_scrollBarValue[num + 1];

         }
    }

    public void SetValue(int num)
    {
        // Only tiers 0–3 are accepted, which guards indexing into the four-entry arrays.
        if (num > 3 || num < 0)
        {
            return;
        }

        m_iBaoxiangID = num;

        m_iZongZhi = baoxiangNum[num];

        zongLabel.text = m_iZongZhi.ToString();

        jieLabel.text = (num + 1).ToString() + " 阶活跃宝箱";
        jieLabel.color = m_color[num];
        // Tier 0 always shows the panel. A higher tier shows it only if the previous tier's state
        // is non-zero; otherwise SetValue returns early and the bar and button are not refreshed.
        if (num == 0)
        {
            huoyuePanel.SetActive(true);
        }
        else
        {
            if (baoxiangState[num - 1] == 0)
            {
                huoyuePanel.SetActive(false);
                return;
            }
            huoyuePanel.SetActive(true);
        }
        SetJinDuTiao();
        LingQuControl();
    }

    public void SetHuoYueZhi(int huoyue)
    {
        // Capped at 100, the largest tier total. The bar is not redrawn here and only changes on
        // the next SetValue.
        if (huoyue > 100)
        {
            huoyue = 100;
        }

        m_iDangQianZhi = huoyue;
        dangqianLabel.text = huoyue.ToString();
    }


    public void SetBaoxiangSprite(int id,int state)
    {
        // Other state values leave the icon unchanged; only state 2 swaps the sprite.
        if (state == 0)
        {
            baoxiangSprite[id].color = Color.gray;

            texiaoObj[id].SetActive(false);
        }
        else if (state == 1)
        {
            baoxiangSprite[id].color = Color.white;

            texiaoObj[id].SetActive(true);
        }
        else if (state == 2)
        {
            baoxiangSprite[id].color = Color.white;

            baoxiangSprite[id].spriteName = baoxiangSpriteName[id];

            texiaoObj[id].SetActive(false);
        }
    }


    /// <summary>
    /// The target is the last other tier in state 1. If there is none, the downward loop keeps the
    /// lowest-index other tier in state 0. With no match, nothing animates.
    /// </summary>
    public void BaoxiangFanYe()
    {

        baoxiangState[m_iBaoxiangID] = 2;

        LingQuControl();

        for (int i = 0; i < baoxiangState.Length; i++)
        {
            if (m_iBaoxiangID == i)
            {
                continue;
            }
            if (baoxiangState[i] == 1)
            {
                m_iMuBiaoID = i;

            }
        }

        if (m_iMuBiaoID == -1)
        {
            // The indices are fixed at 3..0, so the state array needs at least four entries.
            for (int i = 3; i >= 0; i--)
            {
                if (m_iBaoxiangID == i)
                {
                    continue;
                }
                if (baoxiangState[i] == 0)
                {
                    m_iMuBiaoID = i;

                }
            }
          
        }


        if (m_iMuBiaoID == -1)
        {
            return;
        }

        // Chest colliders and centering stay off until Update finishes the move.
        m_iKaiShiID = m_iBaoxiangID;
        m_bFanYe = true;
        uiCenter.enabled = false;

        foreach(Collider go in baoxiangBtn)
        {
            go.enabled = false;
        }
    }

    private void SetJinDuTiao()
    {
        // For example, 50 of 60 gives 0.833; values above the total are clamped to a full bar.
        float i = (float)m_iDangQianZhi / (float)m_iZongZhi;

        if (i > 1)
        {
            i = 1;
        }

        jindutiaoSprite.fillAmount = i;
    }

    private void LingQuControl()
    {
        // Only state 1 enables the collider and effect. States 0 and 2 use the second button
        // sprite, and the second name label appears only for state 2.
        int i = baoxiangState[m_iBaoxiangID];

        if (i == 0)
        {
            btnName[0].enabled = true;
            btnName[1].enabled = false;
            btnSprite.spriteName = m_strBtnSprite[1];
            btnCollider.enabled = false;
            texiaoBtn.SetActive(false);
        }
        else if (i == 1)
        {
            btnName[0].enabled = true;
            btnName[1].enabled = false;
            btnSprite.spriteName = m_strBtnSprite[0];
            btnCollider.enabled = true;
            texiaoBtn.SetActive(true);
        }
        else if (i == 2)
        {
            btnName[1].enabled = true;
            btnName[0].enabled = false;
            btnSprite.spriteName = m_strBtnSprite[1];
            btnCollider.enabled = false;
            texiaoBtn.SetActive(false);
        }
    }
}
