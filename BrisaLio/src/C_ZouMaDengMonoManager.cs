/*
 * Runs a scrolling ticker. Update waits for g_refreshzoumadeng while the ticker is hidden, then
 * show pulls messages from MessageManager one at a time. yidong slides the current label left
 * until it passes its end point, and then the next message is fetched. An empty message hides the
 * ticker and resets it to its first-message state.
 */
using UnityEngine;

public class C_ZouMaDengMonoManager : MonoBehaviour
{
    public UIAnchor[] m_anchors;
    public GameObject m_zoumadengobj;
    private UILabel m_movelabel;
    public UILabel m_showlabel_1;
    public UILabel m_showlabel_2;

    private Vector3 m_endposition;
    private int m_showindex = 0;

    public static bool g_refreshzoumadeng = false;

    private int m_panellength = 310;
    // Use this for initialization
    void Start()
    {
        Camera camera = G_PanelRoot.instance.uiCamera;
        for (int i = 0; i < m_anchors.Length; i++)
        {
            m_anchors[i].uiCamera = camera;
        }
        m_zoumadengobj.SetActive(false);
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -1);
    }

    void Update()
    {
        if (g_refreshzoumadeng)
        {
            if (!m_zoumadengobj.activeSelf)
            {
                g_refreshzoumadeng = false;
                show();
            }
        }
    }

    public void show()
    {
        string showtemp = MessageManager.getInstants().GetShowZouMaDeng();
        if (!showtemp.Equals(string.Empty))
        {

        }
        else
        {
            if (m_zoumadengobj.activeSelf)
            {
                m_zoumadengobj.SetActive(false);
            }
            m_showindex = 0;
            return;
        }

        // m_showindex 0 marks the first message of a run, which goes on label 1. After that the
        // index alternates between 2 and 1, putting successive messages on label 2 and then label
        // 1.
        if (m_showindex == 0)
        {
            m_movelabel = m_showlabel_1;
            m_showlabel_1.text = showtemp;
        }
        else if(m_showindex == 2)
        {
            m_movelabel = m_showlabel_2;
            m_showlabel_2.text = showtemp;
        }
        else
        {
            m_movelabel = m_showlabel_1;
            m_showlabel_1.text = showtemp;
        }
        int lenth = Z_Tools.GetLabelTextLength(m_movelabel);

        // Number of 310-wide spans the text covers, rounded up. For example, a length of 700 gives
        // 3.
        int panelnumber = lenth / m_panellength;
        if (lenth % m_panellength > 0)
        {
            panelnumber++;
        }
        m_zoumadengobj.SetActive(true);
        // Sliding stops once the label reaches this x. For example, a length of 200 gives 154 -
        // 310 - 200 = -356.
        m_endposition = new Vector3(154-m_panellength-lenth, 0, -4);
        if (m_showindex ==0)
        {
            // The first message starts centred when it fits one span, otherwise at x -154, and
            // waits 2 seconds before moving. Later messages enter from x 154 and move at once.
            if (panelnumber == 1)
            {
                m_movelabel.pivot = UIWidget.Pivot.Center;        
                m_movelabel.transform.localPosition = new Vector3(0, 0, -4);
                m_movelabel.pivot = UIWidget.Pivot.Left;   
            }
            else
            {
                m_movelabel.pivot = UIWidget.Pivot.Left;
                m_movelabel.transform.localPosition = new Vector3(-154, 0, -4);
            }
                       
            m_showindex = 2;           
            Invoke("yidong", 2);
        }
        else
        {
            m_movelabel.pivot = UIWidget.Pivot.Left;
            m_movelabel.transform.localPosition = new Vector3(154, 0, -4);
            if (m_showindex == 2)
            {
                m_showindex = 1;
            }
            else
            {
                m_showindex = 2;
            }
            yidong();
        }
    }

    public void yidong()
    {
        if (m_movelabel.transform.localPosition.x <= m_endposition.x)
        {
            show();
        }
        else
        {
            // Moves left by 50 times the frame's deltaTime and re-invokes itself after one
            // deltaTime, which gives about 50 units per second.
            m_movelabel.transform.localPosition = new Vector3(m_movelabel.transform.localPosition.x - Time.deltaTime * 50, m_movelabel.transform.localPosition.y, m_movelabel.transform.localPosition.z);
            Invoke("yidong", Time.deltaTime);
        }
    }
}
