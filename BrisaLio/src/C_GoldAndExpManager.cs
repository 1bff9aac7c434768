/*
 * Shows a tip panel with one title and description pair out of several, and pauses player actor
 * control while the panel is open. Showdetailmiaoshu builds the panel from a prefab and calls
 * show. hide turns control back on only if it was on before, then destroys the panel.
 */
using UnityEngine;
using LitJson;
public class C_GoldAndExpManager : MonoBehaviour {
	
	/// <summary>
	/// 途径Goods
	/// </summary>
	public GameObject[] m_titles;
	public GameObject[] m_dess;
	
	/// <summary>
	/// Remembers whether actor control was on when the panel opened, so hide only restores what
	/// show switched off.
	/// </summary>
	private bool m_iscontrol = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void show(int type)
	{
		if (Const.GameActorControl) {
			m_iscontrol = true;
		}else {
			m_iscontrol = false;
		}
		Const.setGameActorControl(false);
		// m_dess is indexed with m_titles' length, so both arrays must be the same size.
		for (int i=0;i<m_titles.Length;i++){
			m_titles[i].SetActive(false);
			m_dess[i].SetActive(false);
		}
		
		
		
		m_titles[type].SetActive(true);
		m_dess[type].SetActive(true);
			
	}
	
	public void hide()
	{
		if (m_iscontrol) {
			Const.setGameActorControl(true);
		}
		Destroy(this.gameObject);
	}
	
	public static void Showdetailmiaoshu(int type)
	{
		Transform parent = null;
			
		GameObject summary_panel = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/TipGoldAndExp")) as GameObject;
				
		parent = summary_panel.transform;
		parent.name = "TipGoldAndExp";
		parent.parent = G_PanelRoot.instance.promptRoot.parent;
		parent.localScale = Vector3.one;
		parent.localPosition = new Vector3(0f,0f,-700f);
		C_GoldAndExpManager m_pan = parent.GetComponent<C_GoldAndExpManager>();
		// Callers pass a 1-based type, so type 1 selects index 0.
		m_pan.show(type-1);
	}
}
