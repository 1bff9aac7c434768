/*
 * A drop slot that shows one chosen bag item. Init stores the drop callbacks and hides the icon;
 * SetData shows an entry and records how many the player owns for CheckNumber. Dropping a carried
 * S_Pack cell hands control to the dropother callback, and clicking a filled slot publishes it to
 * S_RoleMannager and opens the equipment tip.
 */
using UnityEngine;
using System;

public class S_RoleDrop : MonoBehaviour
{
    private S_PackMessage m_data;

    public string m_pid;

    public S_PackMessage m_pak;

    
    public static bool isC_PackCollider = false;

    public UISprite m_ico;
    private int m_needcount;

    private int m_reallcount;

    public int id;

    public float S_RoleDropCout = 0;

    public bool readyEquip = false;

    private System.Action m_dropother;
    private System.Action m_dropremove;

    private bool temp = false;

    private bool isDonw = false;

    // Use this for initialization
    void Start()
    {
        m_data = null;
        
    }

    public void Init(System.Action dropother, System.Action dropremove)
    {
        m_dropother = dropother;
        m_dropremove = dropremove;
        m_data = null;

        m_ico.color = new Color(m_ico.color.r, m_ico.color.g, m_ico.color.b,0);        
    }

    public void SetNeedCount(int count)
    {
        this.m_needcount = count;
    }

    public void SetData(S_PackMessage data)
    {
        m_data = data;
        // Reads m_itemobj, so only occupied entries from GetPackData can be passed; the result of
        // CheckNumber is discarded here.
        m_reallcount = m_data.m_itemobj.num;
        UIAtlas atlas = Z_Tools.GetUIAtlasByName(m_data.m_atlasname);
        m_ico.atlas = atlas;

        m_ico.color = new Color(m_ico.color.r, m_ico.color.g, m_ico.color.b, 1);

        m_ico.spriteName = m_data.m_IcoName;
        CheckNumber();
    }

    public S_PackMessage GetData()
    {
        return m_data;
    }

    /// <summary>
    /// True only when a need is set and met: a need of 3 with 5 owned passes, a need of 0 never
    /// does.
    /// </summary>
    public bool CheckNumber()
    {
        if (m_needcount == 0)
        {
            return false;
        }
        if (this.m_reallcount < m_needcount)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the slot to the hidden state that Init leaves, but keeps the callbacks.
    /// </summary>
    public void Clear()
    {
        m_data = null;
        m_needcount = 0;
        m_reallcount = 0;


        m_ico.color = new Color(m_ico.color.r, m_ico.color.g, m_ico.color.b, 0);
    }
    



    // Update is called once per frame
    void Update()
    {

    }
    void OnPress(bool pressed)
    {

    }

    void OnClick()
    {
        // m_pak is a public entry separate from m_data, and both must be set before the tip opens.
        if (m_pak != null && m_data != null && null != m_dropremove)
        {
            if (m_data.m_Type == (int)PackType.PackType_EQUIPMENT)
            {
                S_RoleMannager.g_ismain = false;
                S_RoleMannager.g_maindata = null;
            }
            S_RoleMannager.g_clickdata = m_data;
            S_RoleMannager.m_colliderTemp = this;
            readyEquip = true;
            Z_Tip_Manager.getInstants().StartTipPopEquipInfo((int)PackType.PackType_EQUIPMENT, m_pak.m_PID, null, false, true);


        }
    }

    void OnDrop(GameObject drag)
    {
        // Acts only while a cell is carried, which S_Pack.Update records in g_clickpack; the slot
        // stores itself first so the callback can find the target.
        if (null != m_dropother && null != S_RoleMannager.g_clickpack)
        {
            S_RoleMannager.m_colliderTemp = this;
            m_dropother();
        }
    }
}
