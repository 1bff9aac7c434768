/*
 * Drives one slot widget in an NGUI grid. The slot shows a C_PackData item, a locked state
 * (setsuo) or an empty state (setkong), and passes NGUI press, drag, drop and click events to
 * callbacks supplied by Init and setmove. Data with m_Type 3 is drawn as an animated soul icon
 * with a level label, and Update spins its icon every frame; other types show the plain icon with
 * a level badge. Slots share selection and drag state through static fields on C_SoulEaterManager.
 * Init should run first, because it sets the index and callbacks the handlers use.
 */
using UnityEngine;

public class C_ShowCao : MonoBehaviour {
	public UISprite m_equip_bg;
	public UISprite m_ico;
	public UISprite m_icolv;
	public UISprite m_name;
	public GameObject m_selectobj;
	public UISprite m_com_bg;
	public UISprite m_com_item;
	public GameObject m_suo;
	public GameObject m_itemobj;

	/// <summary>
	/// 灵魂ICON
	/// </summary>
	public GameObject icon_soul_go;
	public UISprite m_ico_soul;

	public UISprite m_soul_kind;
	public UISprite m_soul_lv;

	public UILabel m_soul_showlv;

	public UISprite m_xiexia;

	private C_PackData m_data;
	private System.Action m_dropother;
	private System.Action m_dropremove;
	private System.Action m_mouseclick;
	private int m_index;
	/// <summary>
	/// Gates OnDrop. setsuo clears it, and SetNull and setkong set it back to true.
	/// </summary>
	private bool m_isdrop = true;

	/// <summary>
	/// Rotation in degrees for type 3 icons. It grows by 100 per second, and SetData leaves it as
	/// it is.
	/// </summary>
	private float icon_angle;
	/// <summary>
	/// Set by OnPress. OnDrag marks m_isyidong only while this is true, and Update counts
	/// m_processtime only while this is true.
	/// </summary>
	private bool m_isdown = false;
	private bool m_isyidong = false;
	/// <summary>
	/// Seconds since the last press or release, reset to zero by OnPress.
	/// </summary>
	private float m_processtime;

	private System.Action m_mousedown;
	private System.Action m_mouseup;

	void Update(){
		// At 60 frames per second, the icon turns about 1.67 degrees per frame.
		if (m_data != null && m_data.m_Type == 3) {
			icon_angle += 100f * Time.deltaTime;
			m_ico.transform.localEulerAngles = new Vector3 (0, 0, icon_angle);
		}
		// Handles a long press. After more than 0.2 s held with vertical movement, the slot claims
		// g_mclickdata and fires m_mousedown. While g_mclickdata stays set, neither this slot nor
		// any other fires again.
		if (m_isdown && m_data != null) {
			if (m_processtime > 0.2){
				if (C_SoulEaterManager.g_mclickdata == null && m_isyidong && null != m_mousedown){
					C_SoulEaterManager.g_mclickdata = m_data;
					m_mousedown();
				}
				m_processtime += Time.deltaTime;
			}else{
				m_processtime += Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Clears m_data, so the slot holds no item until SetData runs.
	/// </summary>
	public void Init(int index,System.Action dropother,System.Action dropremove,System.Action mouseclick){
		m_index = index;
		m_dropother = dropother;
		m_dropremove = dropremove;
		m_mouseclick = mouseclick;
		m_data = null;
	}

	/// <summary>
	/// Without these callbacks, the long-press path in Update and the release path in OnPress do
	/// nothing.
	/// </summary>
	public void setmove(System.Action mousedown,System.Action mouseup){
		m_mousedown = mousedown;
		m_mouseup = mouseup;
	}

	/// <summary>
	/// 设置位置
	/// </summary>
	public void SetPoisition(){
		if (C_SoulEaterManager.g_isSoulEater) {
			switch (m_index) {
			case 1:
				break;
			case 2:
				transform.localPosition = new Vector3 (350, transform.localPosition.y, transform.localPosition.z);
				break;
			case 3:
				transform.localPosition = new Vector3 (transform.localPosition.x, -100, transform.localPosition.z);
				break;
			case 4:
				transform.localPosition = new Vector3 (-45, transform.localPosition.y, transform.localPosition.z);
				break;
			default:
				break;
			}
		}else {
			switch (m_index) {
			case 1:
				break;
			case 2:
				transform.localPosition = new Vector3 (255, transform.localPosition.y, transform.localPosition.z);
				break;
			case 3:
				transform.localPosition = new Vector3 (transform.localPosition.x, -70, transform.localPosition.z);
				break;
			case 4:
				transform.localPosition = new Vector3 (60, transform.localPosition.y, transform.localPosition.z);
				break;
			default:
				break;
			}
		}
	}

	public void SetData(C_PackData data){
		// On an early return nothing changes, and the previous m_data stays.
		if (null == data || null == m_ico || null == m_ico.gameObject)
			return;
		m_data = data;
		m_itemobj.SetActive (true);
		m_ico.gameObject.SetActive (true);
		gameObject.SetActive (true);
		m_suo.SetActive (false);
		m_name.gameObject.SetActive (false);
		// One atlas, named by the data, serves the icon and all the soul sprites.
		UIAtlas mAtlas = Z_Tools.GetUIAtlasByName(m_data.m_atlasname);
		m_ico.atlas = mAtlas;
		m_ico.spriteName = m_data.m_IcoName;
		m_icolv.gameObject.SetActive (false);
		// The sprite name is built from the level, so m_itemlv 2 gives "itemstate_2". The badge
		// stays hidden for type 3.
		m_icolv.spriteName = "itemstate_"+m_data.m_itemlv;
		// This branch needs m_itemobj.Item to be a Z_Soul and a hunshuxing entry for basicID. The
		// plain m_ico is disabled and the soul overlay draws instead.
		if (m_data.m_Type == 3) {
			icon_soul_go.transform.localScale = new Vector3 (1.6f, 1.6f, 1.6f);
			icon_soul_go.SetActive (true);
			m_ico.enabled = false;

			hunshuxing_Data mhun = hunshuxing_Data_Control.getInstants ().getHunshuxingDataByID (m_data.m_itemobj.basicID);

			UISpriteAnimation m_soul_lv_Animation = m_soul_lv.GetComponent<UISpriteAnimation>();
			UISpriteAnimation m_ico_soul_Animation = m_ico_soul.GetComponent<UISpriteAnimation>();
			// "d2" pads to two digits, so kind 3 gives prefix "soul_kind_03" and first frame
			// "soul_kind_03_000".
			string mSouPrefabName = "soul_kind_"+mhun.getKind().ToString("d2");
			m_ico_soul.spriteName = mSouPrefabName+"_000";
			m_ico_soul_Animation.namePrefix = mSouPrefabName;
			m_soul_kind.spriteName = "soul_kind1_"+mhun.getKind1().ToString("d2");
			m_soul_kind.depth=5;
			m_ico_soul.depth=10;
			// Kind 3 animates at 20 frames per second and all other kinds at 10.
			if(mhun.getKind()==3){
				m_ico_soul_Animation.framesPerSecond = 20;
			}else{
				m_ico_soul_Animation.framesPerSecond = 10;
			}
			m_ico_soul.transform.localScale =new Vector3(45,45,1);
			Z_Soul mData = (Z_Soul)m_data.m_itemobj.Item;
			m_soul_kind.enabled = true;
			m_soul_kind.atlas = mAtlas;
			m_soul_lv.enabled = true;
			m_soul_lv.atlas = mAtlas;
			m_ico_soul.atlas = m_soul_kind.atlas;
			m_ico_soul.enabled = true;
			m_soul_lv_Animation.enabled=true;
			m_ico_soul_Animation.enabled = true;
			m_soul_showlv.transform.parent.gameObject.SetActive(true);
			m_soul_showlv.text = mData.lv+Z_Tools.ui_chars_get("ji");

			m_xiexia.spriteName = "zhai_btn";
		} else {
			m_soul_showlv.transform.parent.gameObject.SetActive(false);
			// Update spins only type 3 icons, so the rotation left by an earlier soul is cleared
			// here.
			m_ico.transform.localEulerAngles = new Vector3 (0, 0, 0);
			icon_soul_go.SetActive (false);
			m_ico.enabled = true;
			m_icolv.gameObject.SetActive (true);
			m_xiexia.spriteName = "xiexia_btn";
		}
		m_xiexia.transform.parent.gameObject.SetActive (true);
	}

	public void SetNull(){
		gameObject.SetActive (false);
		m_data = null;
		m_isdrop = true;
		m_ico.gameObject.SetActive (false);
		m_icolv.gameObject.SetActive (false);
		icon_soul_go.SetActive (false);
	}

	/// <summary>
	/// Locked state. With m_data null, click, press and drag do nothing; with m_isdrop false, drops
	/// are ignored.
	/// </summary>
	public void setsuo(){
		m_itemobj.SetActive (false);
		m_xiexia.transform.parent.gameObject.SetActive (false);
		m_name.gameObject.SetActive (false);
		gameObject.SetActive (true);
		m_suo.SetActive (true);
		m_data = null;
		m_isdrop = false;
	}

	/// <summary>
	/// 空
	/// </summary>
	public void setkong(){
		m_itemobj.SetActive (false);
		m_suo.SetActive (false);
		m_xiexia.transform.parent.gameObject.SetActive (false);
		m_name.gameObject.SetActive (true);
		gameObject.SetActive (true);
		m_com_bg.enabled = true;
		m_com_item.enabled = false;
		m_data = null;
		m_isdrop = true;
	}

	public void SetXie(){
		m_xiexia.spriteName = "zhai_btn";
	}

	/// <summary>
	/// Compares by m_PID. A selected slot shows m_selectobj and hides both com sprites. Otherwise
	/// m_com_bg is shown, and m_com_item is turned on only if the slot holds data; if it holds
	/// none, m_com_item is left as it was.
	/// </summary>
	public void RefreshSelect(){
		if(C_SoulEaterManager.g_selectdata != null && m_data != null && C_SoulEaterManager.g_selectdata.m_PID.Equals(m_data.m_PID)){
			m_selectobj.SetActive(true);
			m_com_bg.enabled = false;
			m_com_item.enabled = false;
		}else{
			m_selectobj.SetActive(false);
			m_com_bg.enabled = true;
			if(m_data != null){
				m_com_item.enabled = true;
			}
		}
	}

	public void setbg(int type){
	}

	void OnDrop(GameObject drag){
		if (!m_isdrop)
			return;
		// g_selectindex is written before m_dropother runs, so the callback can read which slot
		// received the drop.
		if(null != m_dropother && C_SoulEaterManager.g_clickdata != null){
			C_SoulEaterManager.g_selectindex = m_index;
			m_dropother();
		}
	}
		
	void OnClick(){
		// Type 1 data does not become g_selectdata, but any held data still opens a tip below.
		if (m_data != null && null != m_mouseclick && m_data.m_Type != 1) {
			C_SoulEaterManager.g_selectdata = m_data;
			m_mouseclick();
		}
		if (null != m_data && m_data.m_Type == 1) {
			// Type 1 opens an equipment tip keyed by m_PID; every other type opens an item tip
			// keyed by basicID.
			Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1,m_data.m_PID,null,false,true);
		}else if(null != m_data){
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0,m_data.m_itemobj.basicID.ToString(),m_data.m_itemobj,null);
		}
	}

	void OnDrag(Vector2 delta){
		if (m_data == null)
			return;
		if (m_isdown) {
			// Only vertical motion counts. A delta.y of -12 marks the slot as moved, and 8 does
			// not.
			if (delta.y < -10.0f || delta.y > 10.0f) {
				m_isyidong = true;
			}
		}
	}
		
	void OnPress(bool pressed){
		if (m_data == null)
			return;
		m_isdown = pressed;
		m_processtime = 0;
		if (pressed) {
			
		} else {
			m_isyidong = false;
			if (C_SoulEaterManager.g_mclickdata != null && null != m_mouseup){
				m_mouseup();
			}
		}
	}
}
