/*
 * Lazily creates one activation-code panel from a prefab, parented under the given root or the UI
 * root, and places it off-screen until show moves it into view. On submit, the typed code must be
 * exactly 12 word characters. A valid code opens a waiting dialog, is sent upper-cased to the
 * login zone manager for exchange, and the panel is destroyed. An invalid code shows a format
 * warning and resets the input. OnDestroy clears the static reference so the next getInstance
 * builds a fresh panel.
 */
using UnityEngine;

public class G_ActivationCodeManager : MonoBehaviour {
	private static G_ActivationCodeManager instance;
	public UIInput input;
	public UILabel inputLabel;
	private string defaultText = string.Empty;

	private static Vector3 hidePos = new Vector3(-10000, -10000, -10000);
	private static Vector3 showPos = new Vector3(0, 0, -500);
	public static G_ActivationCodeManager getInstance(Transform root = null)
	{
		if (null == instance)
		{

			GameObject panel = Instantiate(Z_Tools.LoadResourcesPrefab("UI/ActivationCode/activationCodePanel")) as GameObject;
            if(null == root)
            {
                panel.transform.parent = G_PanelRoot.instance.uiRoot;
            }
            else
            {
                panel.transform.parent = root;
            }
			panel.transform.localScale = Vector3.one;
			panel.transform.localPosition = hidePos;
			instance = panel.GetComponent<G_ActivationCodeManager>();

		}
		
		return instance;
	}
	
	public static bool isExist()
	{
		return (null != instance);
	}
	
	void Awake()
	{
		defaultText = Z_Tools.ui_chars_get("zaicishurujihuoma");
		input.defaultText = defaultText;
		input.text = defaultText;
	}

	void OnDestroy()
	{
		// The comparison with this keeps the destruction of some other copy from clearing the live
		// instance.
		if (this == instance)
		{
			instance = null;
		}
	}

	public void show()
	{
		instance.transform.localPosition = showPos;
		input.text = defaultText;
	}

	public void hide()
	{
		instance.transform.localPosition = hidePos;
		Destroy(instance.gameObject);
	}

	public void hideButtonHandler()
	{
		hide();
	}

	public void buyButtonHandler()
	{
		string activationCode = inputLabel.text;
		if (checkFormat(activationCode))
		{
			C_WaiteControl.ShowDialog();
			LoginZoneManager.getInstants().ExchangeGoods(activationCode.ToUpper());
			hide();
		}
		else
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("jihuomageshibudui"), okHandler);
			input.text = defaultText;
		}
	}

	private void okHandler()
	{

	}

	private bool checkFormat(string checkStr) 
	{
		//二 测试:数字,大小写字母
		System.Text.RegularExpressions.Regex rx4 = new System.Text.RegularExpressions.Regex(@"^\w{12}$");
		// \w also accepts underscore and Unicode letters and digits, so ABCD_1234efg passes. The
		// anchors force exactly twelve characters.
		return rx4.IsMatch(checkStr);
	}

}
