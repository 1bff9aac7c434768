/*
 * Drives a shared prompt dialog with a description, an optional title and OK and cancel buttons.
 * The static helpers find the child named BaseTip01 under the prompt root, or instantiate it from
 * a Resources prefab, then call show or showOnlyOKBtn to store the callbacks and set the labels.
 * OkBtn and CancelBtn run the stored callback, if any, and then hide the dialog.
 */
using System;
using UnityEngine;
public class Z_BaseTip01 : MonoBehaviour
{
	public GameObject ok_btn_go;

	public GameObject cancel_btn_go;

	public GameObject title_go;

	public UILabel title_label;

	public UILabel des_label;

	private Action m_okbtn;

	private Action m_cancelbtn;

	private void Start()
	{
	}

	/// <summary>
	/// A null title hides the title object, while an empty string shows an empty title; both
	/// buttons are shown. A new call replaces the callbacks stored by an earlier one.
	/// </summary>
	public void show(Action okbtn, Action cancelbtn, string des, string title)
	{
		this.m_okbtn = okbtn;
		this.m_cancelbtn = cancelbtn;
		this.des_label.text = des;
		base.gameObject.SetActive(true);
		if (title == null)
		{
			this.title_go.SetActive(false);
		}
		else
		{
			this.title_go.SetActive(true);
			this.title_label.text = title;
		}
		this.ok_btn_go.SetActive(true);
		this.cancel_btn_go.SetActive(true);
	}

	/// <summary>
	/// Same as show but with the cancel button hidden; the cancel callback is still stored.
	/// </summary>
	public void showOnlyOKBtn(Action okbtn, Action cancelbtn, string des, string title)
	{
		this.m_okbtn = okbtn;
		this.m_cancelbtn = cancelbtn;
		this.des_label.text = des;
		base.gameObject.SetActive(true);
		if (title == null)
		{
			this.title_go.SetActive(false);
		}
		else
		{
			this.title_go.SetActive(true);
			this.title_label.text = title;
		}
		this.ok_btn_go.SetActive(true);
		this.cancel_btn_go.SetActive(false);
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
	}

	private void OkBtn()
	{
		// The callback runs while the dialog is still active; hide follows it.
		if (this.m_okbtn != null)
		{
			this.m_okbtn();
		}
		this.hide();
	}

	private void CancelBtn()
	{
		if (this.m_cancelbtn != null)
		{
			this.m_cancelbtn();
		}
		this.hide();
	}

	public static void ShowBaseTip01(Action okbtn, Action cancelbtn, string des, string title_str = null, UIWidget.Pivot des_pivot = UIWidget.Pivot.Center)
	{
		// The existing dialog is found by its object name, so a new instance is renamed BaseTip01
		// to be reused next time.
		Transform transform = G_PanelRoot.instance.promptRoot.FindChild("BaseTip01");
		Transform parent = null;
		if (null == parent)
		{
			// Both branches choose the prompt root, whatever the state value.
			if (BattleZoneManager.getInstants().state != 6)
			{
				parent = G_PanelRoot.instance.promptRoot;
			}
			else
			{
				parent = G_PanelRoot.instance.promptRoot;
			}
		}
		if (transform == null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/BaseTip01")) as GameObject;
			transform = gameObject.transform;
			transform.name = "BaseTip01";
			transform.parent = parent;
			transform.localScale = Vector3.one;
			// New instances sit at local z -1500 with unit scale under the prompt root.
			transform.localPosition = new Vector3(0f, 0f, -1500f);
		}
		Z_BaseTip01 component = transform.GetComponent<Z_BaseTip01>();
		component.des_label.pivot = des_pivot;
		component.show(okbtn, cancelbtn, des, title_str);
	}

	public static void ShowBaseTipOnlyOKBtn(Action okbtn, string des, string title_str = null)
	{
		Transform transform = G_PanelRoot.instance.promptRoot.FindChild("BaseTip01");
		Transform parent = null;
		if (null == parent)
		{
			if (BattleZoneManager.getInstants().state != 6)
			{
				parent = G_PanelRoot.instance.promptRoot;
			}
			else
			{
				parent = G_PanelRoot.instance.promptRoot;
			}
		}
		if (transform == null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/BaseTip01")) as GameObject;
			transform = gameObject.transform;
			transform.name = "BaseTip01";
			transform.parent = parent;
			transform.localScale = Vector3.one;
			transform.localPosition = new Vector3(0f, 0f, -1500f);
		}
		Z_BaseTip01 component = transform.GetComponent<Z_BaseTip01>();
		component.showOnlyOKBtn(okbtn, null, des, title_str);
	}
}
