/*
 * Shows a confirmation prompt for a soul item. ShowZhaiHun instantiates the UI/Soul/SouZhai prefab
 * under the prompt root and calls show, which fills in the message and cost and stores the
 * callbacks. OkBtn and CancelBtn run their callback, if one is set, and then destroy the prompt.
 */
using UnityEngine;

public class C_SouZhaiQueRen : MonoBehaviour {
	public UILabel m_showlabel;
	public UILabel m_price;

	public UISprite m_okbg;
	public UILabel m_oklabel;
	public BoxCollider m_okcolider;
	public GameObject m_cacelbtn;

	private System.Action m_okbtn;
	private System.Action m_cancelbtn;

	/// <summary>
	/// souobj.Item must be a Z_Soul and souobj.Data a hunshuxing_Data.
	/// </summary>
	public void show(itemObject souobj,System.Action okbtn,System.Action cancelbtn){
		Z_Soul mSoul = (Z_Soul)souobj.Item;
		hunshuxing_Data hdata = (souobj.Data as hunshuxing_Data);
		// Only the first character of the "jikejie" string follows the level.
		string hunname = hdata.getName(true)+"[00ff00]"+mSoul.lv+Z_Tools.ui_chars_get("jikejie").Substring(0,1);

		m_showlabel.text = Z_Tools.ui_chars_get("niquedingyaozhaichuhunxxx").Replace("[XXX]",hunname);

		int huncost = hunchengzhang_Data_Control.GetCost2(mSoul.lv);
		// If the player has less gold than the cost, the price turns red and the OK button is
		// greyed, with its collider off so it cannot be clicked. Exactly enough gold passes.
		if(huncost <= Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()){
			m_price.text = huncost + "";
		}else {
			m_price.text = "[ff0000]"+huncost;
			m_okbg.color = Color.gray;
			m_oklabel.color = Color.gray;
			m_okcolider.enabled = false;
		}

		m_cacelbtn.SetActive (true);

		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;

		// Replaces the z of -500 that ShowZhaiHun set.
		transform.localPosition = new Vector3 (0, 0, -1000);
	}

	public void OkBtn(){
		if (null != m_okbtn) {
			m_okbtn ();
		}
		hide ();
	}

	public void CancelBtn(){
		if (null != m_cancelbtn) {
			m_cancelbtn ();
		}
		hide ();
	}

	public void hide(){
		Destroy(gameObject);
	}

	/// <summary>
	/// 摘灵魂
	/// </summary>
	public static void ShowZhaiHun(itemObject souobj,System.Action okbtn,System.Action cancelbtn = null){
		Transform mTransform = null;

		GameObject mclone = Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Soul/SouZhai")) as GameObject;
		mTransform = mclone.transform;
		mTransform.name = "zhaihun";
		mTransform.parent = G_PanelRoot.instance.promptRoot;
		mTransform.localScale = Vector3.one;
		mTransform.localPosition = new Vector3(0,0,-500);
		C_SouZhaiQueRen script = mTransform.GetComponent<C_SouZhaiQueRen>();
		script.show (souobj, okbtn, cancelbtn);
	}
}
