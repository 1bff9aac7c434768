/*
 * Shows a notice panel as a lazily created singleton loaded from a prefab; hide raises
 * onCloseNoticePad and then destroys the panel, and OnDestroy clears the static so the next
 * getInstance builds a fresh one.
 */
using System;
using UnityEngine;

public class C_MenuGongGaoManager : MonoBehaviour
{
	private static C_MenuGongGaoManager instance;

	public UILabel m_detail;

	public BoxCollider m_detalicolider;

	public event Action onCloseNoticePad;

	public static C_MenuGongGaoManager getInstance()
	{
		// Builds the panel under the prompt root at z -3000 on first use, or again after the
		// previous one was destroyed.
		if (null == C_MenuGongGaoManager.instance)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/UI/MenuGongGao")) as GameObject;
			gameObject.transform.parent = G_PanelRoot.instance.promptRoot;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3(0f, 0f, -3000f);
			gameObject.name = "MenuGongGao";
			C_MenuGongGaoManager.instance = gameObject.GetComponent<C_MenuGongGaoManager>();
		}
		return C_MenuGongGaoManager.instance;
	}

	private void OnDestroy()
	{
		// Clears the static only when this is the registered instance, so destroying another copy
		// leaves it intact.
		if (this == C_MenuGongGaoManager.instance)
		{
			C_MenuGongGaoManager.instance = null;
		}
	}

	public void show(string showlabel)
	{
		this.m_detail.text = showlabel;
		// Text extent divided by 16. Above 19, the collider is sized to that height: 480 gives 30,
		// a box 30 high centred at -15, so it grows downward from the top. At 19 or less the
		// collider is left as it was.
		float num = (float)Z_Tools.GetLabelTextKuan(this.m_detail) / 16f;
		if (num > 19f)
		{
			this.m_detalicolider.enabled = true;
			this.m_detalicolider.center = new Vector3(18.5f, -num / 2f, -4f);
			this.m_detalicolider.size = new Vector3(37f, num, 1f);
		}
		this.m_detail.pivot = UIWidget.Pivot.TopLeft;
		this.m_detail.transform.localPosition = new Vector3(-296f, 130f, -4f);
	}

	public void hide()
	{
		if (this.onCloseNoticePad != null)
		{
			this.onCloseNoticePad();
		}
		// Subscribers run before the destroy, while the panel is still alive.
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
