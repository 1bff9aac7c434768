/*
 * One day cell. show displays the item through m_taskjiangli, an optional badge number, and one of
 * three overlay states chosen from the day, today's day and the isqian flag. setqian later turns
 * both overlays on when the cell's day equals the given one.
 */
using UnityEngine;

public class C_TianPack : MonoBehaviour {

    public C_Task_Jiangli m_taskjiangli;
    public GameObject m_vipobj;
    public UISprite[] m_vipsprites;
    public GameObject m_mengobj;
    public GameObject m_qianobj;

    int m_day;
    
	void Start () {
	
	}
	void Update () {	
	}

    public void show(int day,int month,int nowday,int nowmonth,int isqian, int basid,int num,int vip)
    {
        m_day = day;
        gameObject.SetActive(true);
        m_taskjiangli.show(basid,num);

        // 999 means no badge. Values above 9 use a fixed tens sprite plus the units digit, so 12
        // gives vip_02_01 and vip_02_02; single digits hide the tens sprite and shift the units
        // sprite.
        if (vip != 999)
        {
            m_vipobj.SetActive(true);
            if (vip > 9)
            {
                m_vipsprites[2].enabled = true;
                m_vipsprites[2].spriteName = "vip_02_01";
                m_vipsprites[3].spriteName = "vip_02_0"+vip % 10;
                m_vipsprites[3].transform.localPosition = new Vector3(-31f, 0f, -6f);
            }
            else
            {
                m_vipsprites[2].enabled = false;
                m_vipsprites[3].spriteName = "vip_02_0" + vip;
                m_vipsprites[3].transform.localPosition = new Vector3(-35f, 0f, -6f);
            }
        }
        else
        {
            m_vipobj.SetActive(false);
        }

        // isqian 1 on today or an earlier day shows both overlays, an earlier day without it shows
        // only the mask, and today unmarked or later days show neither. month and nowmonth are not
        // compared.
        if (day <= nowday && isqian == 1)
        {
            m_qianobj.SetActive(true);
            m_mengobj.SetActive(true);
            m_taskjiangli.m_rankeff.Init(0, 0);
        }
        else if (day < nowday)
        {
            m_qianobj.SetActive(false);
            m_mengobj.SetActive(true);
            m_taskjiangli.m_rankeff.Init(0, 0);
        }
        else
        {
            m_qianobj.SetActive(false);
            m_mengobj.SetActive(false);
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void setqian(int tian)
    {
        if (m_day == tian)
        {
            m_qianobj.SetActive(true);
            m_mengobj.SetActive(true);
        }
    }

    /// <summary>
    /// A tap on the cell is passed on to the item view.
    /// </summary>
    void OnClick()
    {
        m_taskjiangli.OnClick();
    }
}
