/*
 * Shows incoming chat messages in two stacked lines: the newer message goes in the second line and
 * the previous one moves up into the first. Start decides whether the object is shown at all, can
 * seed the first line with an entry built from the current player, and sets the panel's folded
 * state. showmessage rolls messages through the two lines and, when m_iscanhide is set, restarts a
 * countdown that Update uses to hide them. control slides the panel between two positions and
 * keeps the shared g_currentup flag in step.
 */
using UnityEngine;


using System.Collections.Generic;





public class C_HideChat : MonoBehaviour
{
    public GameObject   m_bgobj;
    public bool         m_iscanhide = true;
    private bool        m_ishide = true;
    public C_OneChatshow    m_allshowone;
    public C_OneChatshow    m_allshowtwo;
    /// <summary>
    /// Static, so the up/down state outlasts this instance and the next instance's Start applies it
    /// again.
    /// </summary>
    public static bool      g_currentup = true;
    public bool             m_isone;

    public GameObject       m_moveobj;
    public Transform        m_controlbtn;
    public C_VoiceManager   m_voicemanager;
    List<string> onelist;
    List<string> twolist;

    /// <summary>
    /// //计时器
    /// </summary>
    private float m_showtime;
    private bool m_isstart;

    void Start()
    {
        if(G_GameDataCentre.IsTeachLevel())
        {
            this.gameObject.SetActive(false);
            return;
        }

        bool is_close_other = G_PlayerPrefsHandler.getInstance().getdanmu();
        {
            // Deactivating here does not stop Start, so the anchor and the setup below still run,
            // but Update does not tick while the object is inactive.
            if (is_close_other)
            {
                gameObject.SetActive(false);
            }
            else
            { 
                gameObject.SetActive(true);
            }
            UIAnchor _an = gameObject.GetComponent<UIAnchor>();
            _an.enabled = true;
        }

        if (m_isone)
        {
            // Seeds the first line so that the first real message lands in the second line. After
            // the inserts the order is "3", profession, VIP number, name, user id, two empty
            // strings, "buxianshixiaoxi"; indexes 3 and 4 are what C_JuBaoManager.show reads as
            // name and id.
            onelist = new List<string>();
            onelist.Add("buxianshixiaoxi");
            onelist.Insert(0, string.Empty);
            onelist.Insert(0, string.Empty);
            onelist.Insert(0, Z_Player_Manager.getInstants().getU_id());
            onelist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName(true));
            onelist.Insert(0, Z_Player_Manager.getInstants().GetVIPManager().GetVipNum().ToString());
            onelist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
            onelist.Insert(0, "3");
        }

        if(m_iscanhide)
        {
            m_bgobj.SetActive(false);
        }
        else
        {
            m_bgobj.SetActive(true);
            // Worked case: with g_currentup false, m_ishide becomes false. control then takes its
            // else branch, sets m_ishide true, leaves g_currentup false and slides the panel down,
            // which restores the last state.
            if (g_currentup)
            {
                m_ishide = true;
            }
            else
            {
                m_ishide = false;
            }
            control();
        }

        m_allshowone.gameObject.SetActive(false);
        m_allshowtwo.gameObject.SetActive(false);
    }

    void Update()
    {
        if (m_isstart)
        {
            // Counts seconds from the last showmessage; once the count passes 15, the background
            // and both lines are hidden and counting stops until the next message.
            if(m_showtime > 15)
            {
                m_isstart = false;
                m_showtime = 0;
                
                m_bgobj.SetActive(false);
                m_allshowone.gameObject.SetActive(false);
                m_allshowtwo.gameObject.SetActive(false);
            }
            else
            {
                m_showtime += Time.deltaTime;
            }
        }
    }

    public void showmessage(bool isnext,List<string> onechat)
    {
        // When the panel cannot auto-hide, or in single mode, the flag passed on to Onlyshow is
        // forced to false.
        if (!m_iscanhide)
        {
            isnext = false;
        }

        if(m_isone)
        {
            isnext = false;
        }

        m_bgobj.SetActive(true);
        // Three cases: if the first line is filled and the second is empty, the message fills the
        // second; if nothing is shown yet, it fills the first; if both are used, the second line
        // moves up and the new message takes its place. Messages are copied into lists this class
        // owns.
        if (onelist != null && twolist == null)
        {
            m_allshowone.gameObject.SetActive(true);
            m_allshowtwo.gameObject.SetActive(true);
            twolist = new List<string>();
            for (int i = 0; i < onechat.Count; i++)
            {
                twolist.Add(onechat[i]);
            }
            int n = -1;
            int s = -1;
            string typechannel = string.Empty;
            m_allshowtwo.SetVoiceManager(m_voicemanager);
            m_allshowtwo.Onlyshow(twolist, isnext,out n,out s,out typechannel);
        }
        else if (onelist == null)
        {
            m_allshowone.gameObject.SetActive(true);
            onelist = new List<string>();

            for (int i = 0; i < onechat.Count; i++)
            {
                onelist.Add(onechat[i]);
            }

            int n = -1;
            int s = -1;
            string typechannel = string.Empty;
            m_allshowone.SetVoiceManager(m_voicemanager);
            m_allshowone.Onlyshow(onelist, isnext,out n,out s,out typechannel);
        }
        else
        {
            m_allshowone.gameObject.SetActive(true);
            m_allshowtwo.gameObject.SetActive(true);
            onelist.Clear();
            for (int i = 0; i < twolist.Count; i++)
            {
                onelist.Add(twolist[i]);
            }
 
            int n = -1;
            int s = -1;
            string typechannel = string.Empty;
            m_allshowone.SetVoiceManager(m_voicemanager);
            m_allshowone.Onlyshow(onelist, false,out n,out s,out typechannel);
            twolist.Clear();

            
            for (int i = 0; i < onechat.Count; i++)
            {
                twolist.Add(onechat[i]);
            }


            m_allshowtwo.SetVoiceManager(m_voicemanager);
            m_allshowtwo.Onlyshow(twolist, isnext,out n, out s, out typechannel);
        }

        if (m_iscanhide)
        {
            m_showtime = 0;
            m_isstart = true;
        }

    }

    /// <summary>
    /// m_ishide true means this call raises the panel: the button goes to y 70 unrotated and the
    /// panel to y 0. False lowers it: the button goes to y 80 turned 180 degrees and the panel to y
    /// -60. Each move takes 0.5 seconds.
    /// </summary>
    public void control()
    {

        if (m_ishide)
        {
            m_ishide = false;
            g_currentup = true;
            m_controlbtn.localPosition = new Vector3(m_controlbtn.localPosition.x, 70, m_controlbtn.localPosition.z);
            m_controlbtn.localEulerAngles = new Vector3(0, 0, 0);
            
            Z_Tools.playPositionAnim(m_moveobj, 0.5f, m_moveobj.transform.localPosition, new Vector3(-90,0,0), AnimCurveIndex.EaseOut);
        }
        else
        {
            m_ishide = true;
            g_currentup = false;
            m_controlbtn.localPosition = new Vector3(m_controlbtn.localPosition.x, 80, m_controlbtn.localPosition.z);
            m_controlbtn.localEulerAngles = new Vector3(0, 0, 180);
            
            Z_Tools.playPositionAnim(m_moveobj, 0.5f, m_moveobj.transform.localPosition, new Vector3(-90,-60,0), AnimCurveIndex.EaseOut);
        }
    }

}
