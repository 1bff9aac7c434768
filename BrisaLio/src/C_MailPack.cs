/*
 * One mail row. show fills the icon, sender, title, age text and unread badge from a PlayerMail,
 * and shownull blanks the row. Selection lives in isSelected and changes only through Select.
 * SetBg draws the highlight only when the row is not in multi-select mode, where the checkbox
 * shows selection instead. C_MailPacks sets isCanBeMultiSelected before calling show.
 */
using UnityEngine;

public class C_MailPack : MonoBehaviour {

    public UICheckbox m_checkbox;
	public UISprite m_bg;
	public UISprite m_icosprite;
	public UISprite m_ico_bg;
	public UILabel m_reciveuser;
	public UILabel m_title;
    public UILabel m_days;
    public UILabel m_daylabel;
    public UISprite m_newstatus;
    public UISprite m_select;
    
    
    public bool isCanBeMultiSelected = false;
    
    public bool isSelected = false;
    
    /// <summary>
    /// Null after shownull, so getPlayerMail can return null.
    /// </summary>
    PlayerMail m_data;

    public PlayerMail getPlayerMail()
    {
        return m_data;
    }

	public void show(PlayerMail showdata){
        m_data = showdata;
        // The checkbox starts hidden; piliang shows it in multi-delete mode. Icon priority: the
        // items icon wins over the gold icon, and no icon shows when the mail has neither.
        m_checkbox.gameObject.SetActive(false);
        //邮件是否有物品
        if (showdata.getItemList().Count > 0)
        {
            m_ico_bg.gameObject.SetActive(true);
            m_icosprite.gameObject.SetActive(true);
            m_icosprite.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            m_icosprite.spriteName = "ico_mail_wupin";
            m_icosprite.transform.localScale = new Vector3(50, 50, 1);
        }
        else if (showdata.getMoney() > 0)
        {
            m_ico_bg.gameObject.SetActive(true);
            m_icosprite.gameObject.SetActive(true);
            m_icosprite.atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
            m_icosprite.spriteName = "icon_gold";
            m_icosprite.transform.localScale = new Vector3(50, 50, 1);
        }
        else
        {
			m_ico_bg.gameObject.SetActive(false);
			m_icosprite.gameObject.SetActive(false);
        }

        // The new badge shows for any read flag other than 1.
        if (showdata.getReadFlag() == 1)
        {//0未阅读 1已阅读
            m_newstatus.gameObject.SetActive(false);
        }
        else
        {
            m_newstatus.gameObject.SetActive(true);
        }

        // Type 1 rows use plain text; any other type wraps the sender and title in red NGUI color
        // tags.
        if (showdata.getType() == 1)
        {//来信箱
            m_reciveuser.text = showdata.getFromName();
            string tempshowtitle = showdata.getTitle();
            // Titles over 12 characters keep the first 11 plus an ellipsis, so a 15-character
            // title shows 11 characters followed by "...".
            if (tempshowtitle.Length > 12)
            {
                tempshowtitle = tempshowtitle.Substring(0, 11)+"...";
            }
            m_title.text = tempshowtitle;
        }
        else
        {
            m_reciveuser.text = "[ff0000]" + showdata.getFromName() + "[-]";
            string tempshowtitle = showdata.getTitle();
            if (tempshowtitle.Length > 12)
            {
                tempshowtitle = tempshowtitle.Substring(0, 11)+"...";
            }
            m_title.text = "[ff0000]" + tempshowtitle + "[-]";
        }

        m_daylabel.gameObject.SetActive(false);
        long datetemp = showdata.getCreateTime() / 1000;
        m_days.text = Z_Tools.ChinaDate(datetemp);
        m_days.text = showdata.getMailPassedTime();

		// 更新选中状态
		SetBg(isSelected ? 1 : 2);
	}
	
	/// <summary>
	/// Shows or hides the checkbox and unchecks it; isSelected and the highlight are not changed
	/// here.
	/// </summary>
	public void piliang(bool ispiliang){
        m_checkbox.gameObject.SetActive(ispiliang);
		m_checkbox.isChecked = false;
	}
	
    // 点击邮件条目，isClicked表示邮件条目是否被点击
    public void Clicked(bool isClicked)
	{
		// 普通状态(isCanBeMultiSelected = false)下，选中状态应当仅由是否被点击决定
		// MultiSelect状态(isCanBeMultiSelected = true)下，点击实现Select条目切换
		if(isCanBeMultiSelected)
		{
			// 点击一下切换选中状态
			if(isClicked)
				Select(!isSelected);
		}
		else
			Select(isClicked);
	}

	// 设置条目选中状态，仅在此处修改isSelected
	public void Select(bool isselect)
	{
		isSelected = isselect;
		// Keeps the checkbox in step with isSelected.
		m_checkbox.isChecked = isselect;
		
		SetBg(isselect ? 1 : 2);
	}

	// 根据选中状态设置条目的高亮显示
	private void SetBg(int type)
	{
		// Type 1 means selected, highlighted only outside multi-select. Other values clear the
		// highlight and also hide the new badge once the mail reports read flag 1, so deselecting
		// a row whose mail has since been read removes its badge.
		if(type == 1)
		{
			if(!isCanBeMultiSelected)
				m_select.enabled = true;
			else
				m_select.enabled = false;
		}
		else
		{
			m_select.enabled = false;
			if (m_data != null && m_data.getReadFlag() == 1)
			{
				if (m_newstatus.gameObject.activeSelf)
					m_newstatus.gameObject.SetActive(false);
			}
		}
	}

    public void shownull(int type)
    {
        // Clears the data reference and hides every optional part; m_select keeps its current
        // state.
        m_data = null;
        m_newstatus.gameObject.SetActive(false);
        m_checkbox.gameObject.SetActive(false);
        m_ico_bg.gameObject.SetActive(false);
        m_icosprite.gameObject.SetActive(false);
        m_daylabel.gameObject.SetActive(false);
        m_reciveuser.text = string.Empty;
        m_title.text = string.Empty;
        m_days.text = string.Empty;        
    }

}
