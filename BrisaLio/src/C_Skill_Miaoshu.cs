/*
 * Fills the skill detail panel for one Z_Skill_Main. It sets the learn/upgrade button, the equip
 * and unequip buttons, the current stats and a comparison with the next level's record. show sets
 * up the buttons and starts a flip: Update shrinks the panel's x scale to 0, calls RefreshDetail
 * while it is edge-on, then grows it back to 1. addshow applies the same button rules without the
 * flip or the guide frame and refreshes the text at once. m_checkid picks the record that both
 * C_OneSkillPack.CheckShowAdd and the next-level comparison in RefreshDetail use.
 */
using UnityEngine;

public class C_Skill_Miaoshu : MonoBehaviour {

	public GameObject	m_zhuangbeibtn;
	public GameObject	m_xiexiabtn;
	
	public BoxCollider	m_addbtncolider;
	public GameObject	m_addobj;
	public UILabel		m_addbtnlabel;
	public UILabel		m_noadd;
	public UISprite     m_addbtnbg;
    
	public UILabel		m_skillname;
	public UISprite		m_skillname_bg;
	public UILabel		m_detail;
	public UILabel		m_skillexplain;
	
	public UILabel		m_lvlabel;
	public UILabel		m_coollabel;
	public UILabel		m_studylabel;
	public UILabel		m_consumlabel;
	public UILabel		m_weaponlabel;
	public UILabel		m_addlabel;

	public UILabel		m_xiaohaolabel;
	public UILabel		m_xiaohaovaluelabel;
	public UISprite     m_xiaohaoico;
	
	public GameObject	m_nextobj;
	public UILabel		m_nextcoollabel;
	public UILabel		m_nextstudylabel;
	public UILabel		m_nextconsumlabel;
	public UILabel		m_nextweaponlabel;
	public UILabel		m_nextaddlabel;
	
	public UILabel		m_nextcoolvaluelabel;
	public UILabel		m_nextstudyvaluelabel;
	public UILabel		m_nextconsumvaluelabel;
	public UILabel		m_nextweaponvaluelabel;
	public UILabel		m_nextaddvaluelabel;
	
	/// <summary>
	/// Arrow sprites between the current and next columns; RefreshDetail moves all of them to one
	/// shared x.
	/// </summary>
	public UISprite[]	m_jiantous	=	null;
	
	private	Z_Skill_Main	m_skilldata			=	null;
	/// <summary>
	/// Equals the skill's own id at level 0, otherwise that id plus one, so RefreshDetail compares
	/// against the following level's record.
	/// </summary>
	private int				m_checkid			=	0;
	
	private bool			m_ishide;

	//	是否在翻转过程中
	private	int				m_isfanpan			=	0;
	
	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Each half of the flip changes scale by 5 per second, so each half takes about 0.2 s; at 60
    /// fps that is roughly 0.083 per frame.
    /// </summary>
    void Update()
    {
		if (m_isfanpan == 1){
			if (transform.localScale.x <= 0){
				// The text is swapped while the panel is edge-on, so the old and new content are
				// never both visible.
				RefreshDetail();
				// Clamped to 0 because the last step can overshoot below zero.
				transform.localScale = new Vector3(0,1,1);
				m_isfanpan = 2;
			}
			else{
				transform.localScale = new Vector3(transform.localScale.x - Time.deltaTime * 5, 1, 1);
			}
		}
		else if (m_isfanpan == 2){
			// Snaps to exactly 1 and stops, because the last growth step can pass 1.
			if (transform.localScale.x >= 1){
				transform.localScale = new Vector3(1,1,1);
				m_isfanpan = 0;
			}
			else{
				transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime * 5, 1, 1);
			}
		}
    }

	/// <summary>
	/// Called when a skill is picked; the text itself is filled later, by the flip in Update.
	/// </summary>
	public void	show(Z_Skill_Main showskill){

		m_skilldata	=	showskill;
		
		//技能ID
		m_checkid		=	m_skilldata.data.getID();
		m_addbtncolider.gameObject.SetActive(true);
        m_addobj.SetActive(true);
        m_noadd.enabled = false;
        //按钮状态
        int skill_type = Z_Skill_Manager.GetTypeByID(m_skilldata.data.getID());
        // The default button positions are reset first, because only the max-level branch below
        // moves them to x 15.
        m_zhuangbeibtn.transform.localPosition = new Vector3(-68, -115, 0);
        m_xiexiabtn.transform.localPosition = new Vector3(-68, -115, 0);
		if (m_skilldata.GetCurrentLV() == 0) 
		{
            // Moves the grandparent of the button background, which carries the whole add button;
            // the x is 10 here and is 10 or 57 in the upgrade branch.
            m_addbtnbg.transform.parent.parent.localPosition = new Vector3(10, m_addbtnbg.transform.parent.parent.localPosition.y, m_addbtnbg.transform.parent.parent.localPosition.z);
			m_addbtnlabel.text	=	Z_Tools.ui_chars_get("xuexi");
		} 
		else if (Z_Skill_Manager.CheckMaxLevel(m_skilldata.GetID())) {
            m_addbtncolider.gameObject.SetActive(false);
            m_zhuangbeibtn.transform.localPosition = new Vector3(15, -115, 0);
            m_xiexiabtn.transform.localPosition = new Vector3(15, -115, 0);
            m_checkid++;
		}
        else
		{
			m_addbtnlabel.text	=	Z_Tools.ui_chars_get("shengji");

            // Types 1, 2, 98 and 99 keep the add button at x 10; the other types put it at x 57.
            if (skill_type == 1 || skill_type == 2 || skill_type == 98 || skill_type == 99)
            {
                m_addbtnbg.transform.parent.parent.localPosition = new Vector3(10, m_addbtnbg.transform.parent.parent.localPosition.y, m_addbtnbg.transform.parent.parent.localPosition.z);
            }
            else
            {
                m_addbtnbg.transform.parent.parent.localPosition = new Vector3(57, m_addbtnbg.transform.parent.parent.localPosition.y, m_addbtnbg.transform.parent.parent.localPosition.z);
            }

			m_checkid++;
		}
		
        // These four types never show the equip or unequip button, whatever their level.
        if (skill_type == 1 || skill_type == 2 || skill_type == 98 || skill_type == 99)
        {
			//技能等级不会提升
			m_zhuangbeibtn.SetActive(false);
			m_xiexiabtn.SetActive(false);
		}
		else
		{
        	// An equipped skill shows only unequip, an unlearned skill shows neither, and any
        	// other skill shows equip.
        	if(C_SkilMonolManager.CheckISEquip(m_skilldata.data.getID()))
            {
                m_zhuangbeibtn.SetActive(false);
                m_xiexiabtn.SetActive(true);
       		}
		    else if(m_skilldata.GetCurrentLV() == 0)
		    {
				m_zhuangbeibtn.SetActive(false);
				m_xiexiabtn.SetActive(false);
			}
			else
			{
				m_zhuangbeibtn.SetActive(true);
				m_xiexiabtn.SetActive(false);
			}
		}
		
		//判断是否显示升级
		if (C_OneSkillPack.CheckShowAdd(m_checkid))
		{
			// When the guide step id is 70 or 76, the child named guideframe is shown or hidden to
			// match whether the button is enabled.
			if (C_NewbieGuideManager.g_showguide != null) {
				if (C_NewbieGuideManager.g_showguide.m_ID == 70 || C_NewbieGuideManager.g_showguide.m_ID == 76) {
					
					Transform child = m_addbtncolider.transform.FindChild("guideframe");
					if (null != child) {
						child.gameObject.SetActive (true);
					}
				}
			}
			
			m_addbtncolider.enabled = true;
			// The enabled and disabled looks are chosen by swapping the digit in the sprite name;
			// for example, a name ending "_3" becomes "_1". Every occurrence of the digit is
			// replaced.
			m_addbtnbg.spriteName = m_addbtnbg.spriteName.Replace("3", "1");
			m_addbtnbg.color = Color.white;
			m_addobj.SetActive(true);
            m_noadd.enabled = false;
			m_addbtnlabel.color = Color.white;
		}
		else {
			
			if (C_NewbieGuideManager.g_showguide != null) {
				if (C_NewbieGuideManager.g_showguide.m_ID == 70 || C_NewbieGuideManager.g_showguide.m_ID == 76) {
					
					Transform child = m_addbtncolider.transform.FindChild("guideframe");
					if (null != child) {
						child.gameObject.SetActive (false);
					}
				}
			}
			
			m_addbtncolider.enabled = false;
			m_addbtnbg.spriteName = m_addbtnbg.spriteName.Replace("1", "3");
			m_addbtnbg.color = Color.gray;
			m_addobj.SetActive(false);
            m_noadd.enabled = true;
			m_addbtnlabel.color = Color.red;
		}

		//判断外部状态
		if (m_isfanpan == 0){
			m_isfanpan = 1;
		}
		else if (m_isfanpan == 2){
			m_isfanpan = 1;
		}
	}
	
	//可添加是对面板显示刷新
	public void	addshow(Z_Skill_Main showskill){

		m_skilldata	=	showskill;
		//技能ID
		m_checkid		=	m_skilldata.data.getID();
		m_addbtncolider.gameObject.SetActive(true);
		
		//按钮状态
        m_zhuangbeibtn.transform.localPosition = new Vector3(-68, -115, 0);
        m_xiexiabtn.transform.localPosition = new Vector3(-68, -115, 0);
        int skill_type = Z_Skill_Manager.GetTypeByID(m_skilldata.data.getID());
		if (m_skilldata.GetCurrentLV() == 0) 
		{
            m_addbtnbg.transform.parent.parent.localPosition = new Vector3(10, m_addbtnbg.transform.parent.parent.localPosition.y, m_addbtnbg.transform.parent.parent.localPosition.z);
			m_addbtnlabel.text	=	Z_Tools.ui_chars_get("xuexi");
		} 
		else if (Z_Skill_Manager.CheckMaxLevel(m_skilldata.GetID()))
        {
            m_addbtncolider.gameObject.SetActive(false);

            m_zhuangbeibtn.transform.localPosition = new Vector3(15, -115, 0);
            m_xiexiabtn.transform.localPosition = new Vector3(15, -115, 0);
            m_checkid++;
        }
        else
		{
			m_addbtnlabel.text	=	Z_Tools.ui_chars_get("shengji");

            if (skill_type == 1 || skill_type == 2 || skill_type == 98 || skill_type == 99)
            {
                m_addbtnbg.transform.parent.parent.localPosition = new Vector3(10, m_addbtnbg.transform.parent.parent.localPosition.y, m_addbtnbg.transform.parent.parent.localPosition.z);
            }
            else
            {
                m_addbtnbg.transform.parent.parent.localPosition = new Vector3(57, m_addbtnbg.transform.parent.parent.localPosition.y, m_addbtnbg.transform.parent.parent.localPosition.z);
            }

            m_checkid++;
		}
		
        if (skill_type == 1 || skill_type == 2 || skill_type == 98 || skill_type == 99)
		{
			//技能等级不会提升
			m_zhuangbeibtn.SetActive(false);
			m_xiexiabtn.SetActive(false);
		}
		else
		{
        	if(C_SkilMonolManager.CheckISEquip(m_skilldata.data.getID()))
            {
                m_zhuangbeibtn.SetActive(false);
                m_xiexiabtn.SetActive(true);
       		}
		    else if(m_skilldata.GetCurrentLV() == 0)
		    {
				m_zhuangbeibtn.SetActive(false);
				m_xiexiabtn.SetActive(false);
			}
			else
			{
				m_zhuangbeibtn.SetActive(true);
				m_xiexiabtn.SetActive(false);
			}
		}
		
		//判断是否显示升级
		if (C_OneSkillPack.CheckShowAdd(m_checkid))
		{

			m_addbtncolider.enabled = true;
			m_addbtnbg.spriteName = m_addbtnbg.spriteName.Replace("3", "1");
			m_addbtnbg.color = Color.white;
			m_addobj.SetActive(true);
            m_noadd.enabled = false;
			m_addbtnlabel.color = Color.white;
		}
		else {

			m_addbtncolider.enabled = false;
			m_addbtnbg.spriteName = m_addbtnbg.spriteName.Replace("1", "3");
			m_addbtnbg.color = Color.gray;
			m_addobj.SetActive(false);
            m_noadd.enabled = true;
			m_addbtnlabel.color = Color.red;
		}
		
		RefreshDetail();
	}
	
	/// <summary>
	/// Reapplies the same three-way equip rule as show, without the skill-type check; does nothing
	/// before any skill has been shown.
	/// </summary>
	public void	RefreshIsEquip(){
	  	if(m_skilldata == null){
			return;
		}

       	if(C_SkilMonolManager.CheckISEquip(m_skilldata.data.getID()))
        {
            m_zhuangbeibtn.SetActive(false);
            m_xiexiabtn.SetActive(true);
   		}
	    else if(m_skilldata.GetCurrentLV() == 0)
	    {
			m_zhuangbeibtn.SetActive(false);
			m_xiexiabtn.SetActive(false);
		}
		else
		{
			m_zhuangbeibtn.SetActive(true);
			m_xiexiabtn.SetActive(false);
		}
	}
	
	/// <summary>
	/// Only stops the add button from taking clicks; its colours and sprite stay as they were.
	/// </summary>
	public void SetBoxColider(){
		m_addbtncolider.enabled = false;
	}
	
	/// <summary>
	/// Needs m_skilldata set by show or addshow. It fills the current-level stats, then compares
	/// each value with the record at m_checkid, colouring changed values green.
	/// </summary>
	public void RefreshDetail()
	{
		m_skillname.text		=	m_skilldata.data.getSkillname();
		m_detail.text			=	m_skilldata.data.getSkilldescribe();
		
		// The cooldown depends on the player's getZhuanzhi_num value.
		m_coollabel.text		=	m_skilldata.data.getSkillcd(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num()).ToString()	+	Z_Tools.ui_chars_get("miao");
        
        // Only element [1] of the split cost string is used as the amount.
        string[] str = Z_Tools.SplitStringToArray(m_skilldata.data.getSkillcost());
        int cutskillpoin = Tupo_Data_Control.getInstance().getCutSPNumByID(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num());
        int costspnum = int.Parse(str[1]);
        // Reduces the cost by a percentage with integer division. For example, a cost of 30 with a
        // cut of 20 gives 30*80/100 = 24. A cost of 1 with a cut of 50 gives 0, which is raised
        // back to 1.
        if (cutskillpoin > 0) {
            costspnum = costspnum * (100 - cutskillpoin) / 100;
            if (costspnum <= 0) costspnum = 1;
            // The reduced value is written back into str[1], so the later comparison with the next
            // level uses reduced costs on both sides.
            str[1] = costspnum + string.Empty;
        }
        m_consumlabel.text = str[1] + Z_Tools.ui_chars_get("qiliang");
		
		int freque = m_skilldata.data.getFreque();
		int[] tmp = Z_Tools.SplitStringToIntArray(m_skilldata.data.getDamag());
		// Both damage values are multiplied by the frequency; for example, values {120, 50} with a
		// frequency of 3 show "360%" and "150".
		m_weaponlabel.text		=	(tmp[0]*freque).ToString()	+	"%";
		m_addlabel.text			=	(tmp[1]*freque).ToString();
		
		m_studylabel.text		=	m_skilldata.data.getSkill().ToString();

		if (m_skilldata.GetCurrentLV() == 0) 
		{
			// Level 0 is coloured red with the [ff0000] colour tag. Only the first character of
			// the localized string follows the number.
			m_lvlabel.text		=	"[ff0000]0"+Z_Tools.ui_chars_get("jikejie").Substring(0,1);
			m_nextobj.SetActive(false);
		} 
		else
		{
			m_lvlabel.text		=	m_skilldata.GetCurrentLV()+Z_Tools.ui_chars_get("jikejie").Substring(0,1);
			m_nextobj.SetActive(true);
		}
		// The level text is appended to the name, and the name background is stretched to the text
		// length plus 25.
		m_skillname.text += "  " + m_lvlabel.text;
		int namelen = Z_Tools.GetLabelTextLength(m_skillname) + 25;
		m_skillname_bg.transform.localScale = new Vector3(namelen, m_skillname_bg.transform.localScale.y, m_skillname_bg.transform.localScale.z);
		
		//设置比较数值
		Z_Skill_main_data_Info nextskilldata = Z_Skill_main_data_control.getInstants().GetDataByID(m_checkid);
		if (nextskilldata != null)
		{
			//设置CD
			int valuechange		=	nextskilldata.getSkillcd(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num());
			Color tangecolor	=	Color.green;
			// Green marks a value that changes at the next level; white marks one that stays the
			// same.
			if (m_skilldata.data.getSkillcd(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num()) != valuechange) 
			{
				m_nextcoollabel.color		=	tangecolor;
				m_nextcoolvaluelabel.color	=	tangecolor;
			}
			else
			{
				m_nextcoollabel.color		=	Color.white;
				m_nextcoolvaluelabel.color	=	Color.white;
			}
			m_nextcoolvaluelabel.text		=	valuechange.ToString();
			
			//设置消耗
			string[] nextstr = Z_Tools.SplitStringToArray(nextskilldata.getSkillcost());
            
            // The next cost gets the same percentage cut and the same floor of 1 as the current
            // cost.
            int nextconum = int.Parse(nextstr[1]);
            if (cutskillpoin > 0) {
                nextconum = nextconum * (100 - cutskillpoin) / 100;
                if (nextconum <= 0)
                    nextconum = 1;
            }
            valuechange = nextconum;

			if (int.Parse(str[1]) != valuechange) 
			{
				m_nextconsumlabel.color		=	tangecolor;
				m_nextconsumvaluelabel.color=	tangecolor;				
			}
			else
			{
				m_nextconsumlabel.color		=	Color.white;
				m_nextconsumvaluelabel.color=	Color.white;				
			}

			m_nextconsumvaluelabel.text		=	valuechange.ToString()	+	Z_Tools.ui_chars_get("qiliang");
			//武器加成
			int	nextfreque					=	nextskilldata.getFreque();
			int[] nexttmp					=	Z_Tools.SplitStringToIntArray(nextskilldata.getDamag());
			valuechange						=	nexttmp[0]*(nextfreque);
			if (tmp[0] != valuechange) 
			{
				m_nextweaponlabel.color		=	tangecolor;
				m_nextweaponvaluelabel.color=	tangecolor;
			}
			else
			{
				m_nextweaponlabel.color		=	Color.white;
				m_nextweaponvaluelabel.color=	Color.white;
			}
			m_nextweaponvaluelabel.text		=	valuechange.ToString()	+	"%";
			//技攻加成
			valuechange						=	nexttmp[1]*(nextfreque);
			if (tmp[1] != valuechange) 
			{
				m_nextaddlabel.color			=	tangecolor;
				m_nextaddvaluelabel.color		=	tangecolor;
			}
			else
			{
				m_nextaddlabel.color			=	Color.white;
				m_nextaddvaluelabel.color		=	Color.white;
			}
			m_nextaddvaluelabel.text		=	valuechange+"";
			//设置技能点
			if (nextskilldata.getSkill() <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() && nextskilldata.getZhuanzhi() <= Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num())
			{
				//修改为可升级按钮
				if (m_noadd.enabled) {
					
					m_noadd.enabled	=	false;
					m_addobj.SetActive(true);
				}
				
			}
			else 
			{
				tangecolor	=	 Color.red;
			}
			m_nextstudylabel.color			=	tangecolor;
			m_nextstudyvaluelabel.color		=	tangecolor;
			m_nextstudyvaluelabel.text		=	nextskilldata.getSkill().ToString();
			// The [XXX] placeholder in the localized text is replaced with the required level.
			m_noadd.text					=	Z_Tools.ui_chars_get("shengjidengji").Replace("[XXX]", nextskilldata.getSkill().ToString());
			
			//消耗技能点
			if (nextskilldata.getLvupcost2() <= C_SkilMonolManager.g_skillpoint) {
				m_xiaohaovaluelabel.text = "-"+nextskilldata.getLvupcost2().ToString();
				m_xiaohaolabel.text = m_xiaohaolabel.text.Replace("[ff0000]",string.Empty);
			}
			else {
				m_xiaohaovaluelabel.text = "[ff0000]-"+nextskilldata.getLvupcost2().ToString ();
				m_xiaohaolabel.text = "[ff0000]"+m_xiaohaolabel.text;
			}
			
			// The icon moves right as the cost gains digits: one digit puts it at x 130, two
			// digits at 140, and three or more at 148.
			if (nextskilldata.getLvupcost2() < 10) {
				m_xiaohaoico.transform.localPosition = new Vector3(130, -136, -8);
			}
			else if (nextskilldata.getLvupcost2() < 100) {
				m_xiaohaoico.transform.localPosition = new Vector3(140, -136, -8);
			}
			else {
				m_xiaohaoico.transform.localPosition = new Vector3(148, -136, -8);
			}
			
			// Left-aligns the cooldown, cost and weapon labels at x -10 and takes the widest of
			// those and the add label.
			int max_width = Z_Tools.GetLabelTextLength(m_weaponlabel);
			m_weaponlabel.pivot = UIWidget.Pivot.Left;
			m_weaponlabel.transform.localPosition = new Vector3(-10, m_weaponlabel.transform.localPosition.y, m_weaponlabel.transform.localPosition.z);
			int new_width = Z_Tools.GetLabelTextLength(m_addlabel);
			m_addlabel.pivot = UIWidget.Pivot.Left;
			if (new_width > max_width) max_width = new_width;
			new_width = Z_Tools.GetLabelTextLength(m_consumlabel);
			m_consumlabel.pivot = UIWidget.Pivot.Left;
			m_consumlabel.transform.localPosition = new Vector3(-10, m_consumlabel.transform.localPosition.y, m_consumlabel.transform.localPosition.z);
			if (new_width > max_width) max_width = new_width;
			new_width = Z_Tools.GetLabelTextLength(m_coollabel);
			m_coollabel.pivot = UIWidget.Pivot.Left;
			m_coollabel.transform.localPosition = new Vector3(-10, m_coollabel.transform.localPosition.y, m_coollabel.transform.localPosition.z);
			if (new_width > max_width) max_width = new_width;
			
			// The arrows sit halfway between the right edge of the widest current label and the
			// next column's x; for example, (-10 + 80 + 150) / 2 = 110.
			var jian_x = m_weaponlabel.transform.localPosition.x + max_width + m_nextweaponvaluelabel.transform.localPosition.x;
			jian_x /= 2;
			for (int i = 0; i < m_jiantous.Length; i++) {
				m_jiantous[i].transform.localPosition = new Vector3(jian_x, m_jiantous[i].transform.localPosition.y, m_jiantous[i].transform.localPosition.z);
			}
		}
		else
		{
			m_nextobj.SetActive(false);
		}
	}
	
	public void	hide()
	{
	}
}
