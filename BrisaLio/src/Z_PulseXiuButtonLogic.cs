/*
 * Drives one acupoint button inside the pulse panel. Init stores the acupoint record, builds the
 * coloured attribute text, and places that text box beside the button. Update calls UpdateUI every
 * frame, which derives the state from the rank and keeps the ring sprite in step with it. Clicks,
 * SetSelect and checkstate report the acupoint id, this transform and the state to the
 * G_PulsePanelManager found four parents up. pointselect turns on the highlight only for the
 * matching id.
 */
using UnityEngine;

public class Z_PulseXiuButtonLogic : MonoBehaviour {
	public UISprite m_xuanzhuan;
	public UISprite m_select_guang;
	public Transform m_shuxingform;
	public UILabel m_shuxing;
	public UISprite m_select;
	G_AcupointDynamicData acupoint_data;
	G_PulsePanelManager panel_manager;
	int m_shuxinglength=0;
	// Use this for initialization
	void Start () {
		// The panel is looked up four levels up the hierarchy; checkstate and SetSelect repeat the
		// lookup if it is still null.
		panel_manager=transform.parent.parent.parent.parent.GetComponent<G_PulsePanelManager>();
		UpdateUI();
	}
	
	public void Init(G_AcupointDynamicData data){
		acupoint_data=data;
		// setadd has to run before SetShuxing, because SetShuxing places the box using the text
		// width that setadd measures.
		setadd();
		SetShuxing();
		
	}
	
	public void SetShuxing(){
		// The offset is half the text width plus 35, so a width of 100 gives ±85. Info position
		// "0" hides the box, "1" to "3" place it to the left, "4" to "7" to the right, and "8"
		// above.
		int a=m_shuxinglength/2+35;
		switch(acupoint_data.data.getInfoPos()){
			case "0":
			m_shuxingform.gameObject.SetActive(false);
			break;
			
			case "1":
			m_shuxingform.localPosition=new Vector3(-a,20f,0);
			break;
			
			case "2":
			m_shuxingform.localPosition=new Vector3(-a,0,0);
			break;
			
			case "3":
			m_shuxingform.localPosition=new Vector3(-a,-20f,0);
			break;
			
			case "4":
			m_shuxingform.localPosition=new Vector3(a,-20f,0);
			break;
			
			case "5":
			m_shuxingform.localPosition=new Vector3(a,0,0);
			break;
			
			case "6":
			m_shuxingform.localPosition=new Vector3(a,20f,0);
			break;
			
			case "7":
			m_shuxingform.localPosition=new Vector3(a,20f,0);
			break;
			
			case "8":
			m_shuxingform.localPosition=new Vector3(0,30f,0);
			break;
		}
	}
	
	public void UpdateUI(){
		if(acupoint_data == null){
			return;
		}
		// Rank strictly between 0 and the maximum sets state 1, and rank equal to the maximum sets
		// state 2; with a maximum of 5, rank 3 gives 1 and rank 5 gives 2. Rank 0 leaves the
		// stored state unchanged.
		if(acupoint_data.getRank()>0&&acupoint_data.getRank()<acupoint_data.data.getMaxlevel())
		{
			acupoint_data.setState(1);
		}
		else if(acupoint_data.getRank()==acupoint_data.data.getMaxlevel())
		{
			acupoint_data.setState(2);
		}
		// The sprite name and enabled flag are only assigned when they differ from what is needed,
		// which avoids touching the sprite every frame.
		if(acupoint_data.getState()==0){
			if(m_xuanzhuan.enabled){
				m_xuanzhuan.enabled = false;
			}
		}else if(acupoint_data.getState()==1){
			if(!m_xuanzhuan.spriteName.Equals("acupoint_open")){
				m_xuanzhuan.spriteName = "acupoint_open";			
			}
			if(!m_xuanzhuan.enabled){
				m_xuanzhuan.enabled = true;
			}
		}else if(acupoint_data.getState()==2){
			if(!m_xuanzhuan.spriteName.Equals("acupoint_finish")){
				m_xuanzhuan.spriteName = "acupoint_finish";		
			}
			if(!m_xuanzhuan.enabled){
				m_xuanzhuan.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Refreshes the state first, and returns true only for state 1, in which case it has also
	/// reported the acupoint to the panel.
	/// </summary>
	public bool checkstate(){
		UpdateUI();
		if(acupoint_data == null){
			return false;
		}
		 if(null == panel_manager){
		 	panel_manager = transform.parent.parent.parent.parent.GetComponent<G_PulsePanelManager>();
		 }
		if(acupoint_data.getState()==1){
			panel_manager.SetTouchPulseID(acupoint_data.getID(),transform,acupoint_data.getState());
			return true;
		}else{
			return false;
		}
	}
	
	public void pointselect(int id){
		if(acupoint_data!=null && id==acupoint_data.getID()){
			m_select.enabled = true;
			m_select_guang.enabled=true;
		}else{
			m_select.enabled = false;
			m_select_guang.enabled=false;
		}
	}
	
	public void SetSelect(){
		if(acupoint_data == null){
			return;
		}
		 if(null == panel_manager){
		 	panel_manager = transform.parent.parent.parent.parent.GetComponent<G_PulsePanelManager>();
		 }
		panel_manager.SetTouchPulseID(acupoint_data.getID(),transform,acupoint_data.getState());
	}
	
	void OnClick(){
		// Closed acupoints ignore clicks; this relies on panel_manager having been found in Start.
		if(acupoint_data.getState()==0){
			return;
		}
		panel_manager.SetTouchPulseID(acupoint_data.getID(),transform,acupoint_data.getState());
	}
	// Update is called once per frame
	void Update () {
		UpdateUI();
	}
	
	public void setadd(){
		m_shuxing.text=string.Empty;
		// The two arrays are read in parallel over the length of old, so add has to be at least as
		// long as old.
		int[] add=acupoint_data.GetAddAttributs();
		int[] old=acupoint_data.GetAttributs();
		int hang=0;
		for(int i=0;i<old.Length;i++){
			// Attributes where both values are zero are skipped, and a line break is inserted only
			// between entries.
			if(add[i]>0||old[i]>0){
				if(!m_shuxing.text.Equals(string.Empty)){
				 	m_shuxing.text+="\n";
				}
				string name=Z_Tools.ui_chars_get(Const.channelchars_index_text[i].ToString());
				// At rank 0 only the old value is shown, in brackets; at maximum rank only add is
				// shown; in between, add is shown followed by the old value in brackets. Index 15
				// uses a different colour tag from the others.
				if(acupoint_data.getRank()==0)//没有开启
				{
					m_shuxing.text+="[a6faf9]"+name+":[-]([11d744]+"+old[i]+"[-])";
				}
					
				else if(acupoint_data.data.getMaxlevel()==acupoint_data.getRank())
				
				{
					if(15==i)
					m_shuxing.text+="[ffca3b]"+name+":[-]"+add[i]+string.Empty;
				else
					m_shuxing.text+="[a6faf9]"+name+":[-]"+add[i]+string.Empty;
				}
					
					
				else{
					if(15==i)
					m_shuxing.text+="[ffca3b]"+name+":[-]"+add[i]+string.Empty;
					else
					m_shuxing.text+="[a6faf9]"+name+":[-]"+add[i]+string.Empty;
					m_shuxing.text+="([11d744]+"+old[i]+"[-])";
				}
				hang++;
			}
		}
		// The text is measured after it has been built; the selection sprite is widened to that
		// width plus 15, and SetShuxing reuses the same width.
		m_shuxinglength= Z_Tools.GetLabelTextLength(m_shuxing);
		m_select.transform.localScale = new Vector3(m_shuxinglength+15,m_select.transform.localScale.y,m_select.transform.localScale.z);
		m_shuxing.transform.localPosition=new Vector3(0,0,-1f);
	}
	
	
}
