/*
 * Drives the character-creation screen. show slides the panels in and preselects a class, and
 * every class button leads to selectjuese. selectjuese rolls a fresh name, highlights that class's
 * model and background slot, slides the panels out and schedules leftshow. leftshow reveals the
 * class sprites and arms a four-second countdown, which Update turns into rightshow to slide the
 * panels back. m_select is the shared state: 0 means no class is chosen, and otherwise it indexes
 * m_players, m_bgs and the effect arrays 1-based, so those arrays must match in length and class
 * order.
 */
using System;
using UnityEngine;

public class C_CreatePlayerManager : MonoBehaviour
{
	/// <summary>
	/// Class index that show uses once, instead of a random pick, while g_first is set.
	/// </summary>
	public static int g_selectindex = 0;

	/// <summary>
	/// One-shot flag: show clears it after reading g_selectindex, so later calls pick at random
	/// again.
	/// </summary>
	public static bool g_first;

	private MainMenuManager m_mainMenu;

	public GameObject m_leftobj;

	public GameObject m_juesebtn;

	public GameObject m_bleftobj;

	public GameObject m_bottomobj;

	public GameObject m_brightobj;

	public Z_ChoseAnimController[] m_players;

	public GameObject[] menu_player_eff_gos;

	public GameObject[] m_player_texiaos;

	public UISprite[] m_bgs;

	public UISprite m_name;

	public UISprite m_detail;

	public UIInput m_inputlabel;

	public UILabel m_showlabel;

	/// <summary>
	/// Currently chosen class kind, 0 when none; hide resets it to 0.
	/// </summary>
	private int m_select;

	/// <summary>
	/// Time argument passed to every playPositionAnim here; the left panel uses half of it.
	/// </summary>
	private float m_movespeed = 0.8f;

	/// <summary>
	/// Armed by leftshow and cleared by Update once rightshow has fired.
	/// </summary>
	private bool isStartRightShow;

	private float wait_to_right_show;

	private void Start()
	{
	}

	/// <summary>
	/// Counts wait_to_right_show down by frame time and fires rightshow a single time when it
	/// reaches zero.
	/// </summary>
	private void Update()
	{
		if (this.isStartRightShow)
		{
			this.wait_to_right_show -= Time.deltaTime;
			if (this.wait_to_right_show <= 0f)
			{
				this.rightshow();
				this.isStartRightShow = false;
			}
		}
	}

	public void show(MainMenuManager mainMenu)
	{
		this.m_mainMenu = mainMenu;
		Z_Tools.playPositionAnim(this.m_bottomobj, this.m_movespeed, this.m_bottomobj.transform.localPosition, new Vector3(0f, this.m_bottomobj.transform.localPosition.y, this.m_bottomobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_bleftobj, this.m_movespeed, this.m_bleftobj.transform.localPosition, new Vector3(-500f, this.m_bleftobj.transform.localPosition.y, this.m_bleftobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_brightobj, this.m_movespeed, this.m_brightobj.transform.localPosition, new Vector3(0f, this.m_brightobj.transform.localPosition.y, this.m_brightobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_juesebtn, this.m_movespeed, this.m_juesebtn.transform.localPosition, new Vector3(0f, this.m_juesebtn.transform.localPosition.y, this.m_juesebtn.transform.localPosition.z), 0);
		// Random.Range with int arguments excludes the upper bound, so this yields 1, 2 or 3.
		int pickedClass = UnityEngine.Random.Range(1, 4);
		if (C_CreatePlayerManager.g_first)
		{
			C_CreatePlayerManager.g_first = false;
			pickedClass = C_CreatePlayerManager.g_selectindex;
		}
		// Any value other than 1 or 2, including 3 or an unexpected g_selectindex, lands on MX.
		if (pickedClass == 1)
		{
			this.CKClick();
		}
		else if (pickedClass == 2)
		{
			this.XSSClick();
		}
		else
		{
			this.MXClick();
		}
	}

	public void CKClick()
	{
		// Pressing the already selected class does nothing, so the name is not rerolled; after
		// hide sets m_select to 0, every button works again.
		if (this.m_select == Const.PLAYER_KIND_CK)
		{
			return;
		}
		this.m_select = Const.PLAYER_KIND_CK;
		this.selectjuese();
	}

	public void XSSClick()
	{
		if (this.m_select == Const.PLAYER_KIND_XSS)
		{
			return;
		}
		this.m_select = Const.PLAYER_KIND_XSS;
		this.selectjuese();
	}

	public void MXClick()
	{
		if (this.m_select == Const.PLAYER_KIND_MX)
		{
			return;
		}
		this.m_select = Const.PLAYER_KIND_MX;
		this.selectjuese();
	}

	/// <summary>
	/// This class button only shows a tip and never changes the selection.
	/// </summary>
	public void WDClick()
	{
		Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhiyezanweikaifang"), 0f, false);
	}

	/// <summary>
	/// Draws random names until one passes the sensitive-word check, then writes it to both the
	/// input and the display label.
	/// </summary>
	private void randomname()
	{
		string text = Z_Tools.randomName();
		while (Z_Tools.checkHasSensitiveWord(text))
		{
			text = Z_Tools.randomName();
		}
		this.m_inputlabel.text = text;
		this.m_showlabel.text = text;
	}

	private void OnSubmit()
	{
		// Caps the name at six characters before any check, e.g. "abcdefgh" becomes "abcdef".
		if (this.m_inputlabel.text.Length > 6)
		{
			this.m_inputlabel.text = this.m_inputlabel.text.Substring(0, 6);
		}
		string text = this.m_inputlabel.text;
		this.m_showlabel.text = text;
		// On either rejection both labels are cleared, and the confirm dialog's OK re-enables
		// actor control through okHandler.
		if (C_CreatePlayerManager.hasIllegalChars(text))
		{
			this.m_inputlabel.text = string.Empty;
			this.m_showlabel.text = string.Empty;
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("mingchengzhonghanyoufeifazifu"), new Action(this.okHandler));
		}
		else if (!string.IsNullOrEmpty(text) && Z_Tools.checkHasSensitiveWord(text))
		{
			this.m_inputlabel.text = string.Empty;
			this.m_showlabel.text = string.Empty;
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("mingchengzhongyouminganzi"), new Action(this.okHandler));
		}
	}

	private void okHandler()
	{
		Const.setGameActorControl(true);
	}

	/// <summary>
	/// Returns true when the name holds a character that is not a letter, digit, punctuation or
	/// whitespace and lies outside the CJK ideograph range in the pattern. ASCII spaces are
	/// stripped first, and an empty leftover string matches, so "ab!" gives false, while "a+b"
	/// collects the symbol '+' and gives true. A null argument throws on Replace.
	/// </summary>
	public static bool hasIllegalChars(string sourceStr)
	{
		string text = string.Empty;
		char[] array = sourceStr.Replace(" ", string.Empty).ToCharArray();
		for (int i = 0; i < array.Length; i++)
		{
			char c = array[i];
			if (!char.IsLetterOrDigit(c) && !char.IsPunctuation(c) && !char.IsWhiteSpace(c))
			{
				text += c.ToString();
			}
		}
		return !System.Text.RegularExpressions.Regex.IsMatch(text, "^[一-龥]*$");
	}

	public void selectjuese()
	{
		this.randomname();
		// Resets every slot to unselected: model and effects off, background at scale 80, and "2"
		// turned back into "1" in the sprite name.
		for (int i = 0; i < this.m_players.Length; i++)
		{
			this.m_players[i].gameObject.SetActive(false);
			this.m_player_texiaos[i].SetActive(false);
			this.menu_player_eff_gos[i].SetActive(false);
			this.m_bgs[i].transform.localScale = new Vector3(80f, 80f, 80f);
			this.m_bgs[i].spriteName = this.m_bgs[i].spriteName.Replace("2", "1");
		}
		// m_select - 1 must be a valid index, so class kinds are expected to run from 1 up to the
		// array length.
		this.m_players[this.m_select - 1].gameObject.SetActive(true);
		this.m_bgs[this.m_select - 1].spriteName = this.m_bgs[this.m_select - 1].spriteName.Replace("1", "2");
		this.m_bgs[this.m_select - 1].transform.localScale = new Vector3(120f, 120f, 120f);
		// Slides all four panels out to the right; leftshow brings the left one back in.
		Z_Tools.playPositionAnim(this.m_leftobj, this.m_movespeed * 0.5f, this.m_leftobj.transform.localPosition, new Vector3(500f, this.m_leftobj.transform.localPosition.y, this.m_leftobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_bleftobj, this.m_movespeed, this.m_bleftobj.transform.localPosition, new Vector3(500f, this.m_bleftobj.transform.localPosition.y, this.m_bleftobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_bottomobj, this.m_movespeed, this.m_bottomobj.transform.localPosition, new Vector3(600f, this.m_bottomobj.transform.localPosition.y, this.m_bottomobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_brightobj, this.m_movespeed, this.m_brightobj.transform.localPosition, new Vector3(500f, this.m_brightobj.transform.localPosition.y, this.m_brightobj.transform.localPosition.z), 0);
		// Invoke finds the method by its name string, so renaming leftshow silently breaks this
		// call.
		base.Invoke("leftshow", 0.25f);
		// Plays the class voice clip; an m_select value not listed here plays nothing.
		switch (this.m_select)
		{
		case 1:
			G_MusicManager.playEffectMusic("CK02", true, false, 0, 0);
			break;
		case 2:
			G_MusicManager.playEffectMusic("XSS02", true, false, 0, 0);
			break;
		case 4:
			G_MusicManager.playEffectMusic("MX02", true, false, 0, 0);
			break;
		}
	}

	/// <summary>
	/// Turns on the selected class's effects and chosen-state animation and picks sprites by
	/// number, e.g. m_select 2 gives "name_02" and "detail_02".
	/// </summary>
	public void leftshow()
	{
		this.m_player_texiaos[this.m_select - 1].SetActive(true);
		this.menu_player_eff_gos[this.m_select - 1].SetActive(true);
		this.m_players[this.m_select - 1].SetChoseState(1);
		this.m_name.spriteName = "name_0" + this.m_select;
		this.m_detail.spriteName = "detail_0" + this.m_select;
		Z_Tools.playPositionAnim(this.m_leftobj, this.m_movespeed * 0.5f, this.m_leftobj.transform.localPosition, new Vector3(-470f, this.m_leftobj.transform.localPosition.y, this.m_leftobj.transform.localPosition.z), 0);
		// Update calls rightshow once this four-second wait has run out.
		this.isStartRightShow = true;
		this.wait_to_right_show = 4f;
	}

	public void rightshow()
	{
		// Guards a countdown that is still running after hide has reset m_select to 0.
		if (this.m_select == 0)
		{
			return;
		}
		Z_Tools.playPositionAnim(this.m_bleftobj, this.m_movespeed, this.m_bleftobj.transform.localPosition, new Vector3(-500f, this.m_bleftobj.transform.localPosition.y, this.m_bleftobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_bottomobj, this.m_movespeed, this.m_bottomobj.transform.localPosition, new Vector3(0f, this.m_bottomobj.transform.localPosition.y, this.m_bottomobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_brightobj, this.m_movespeed, this.m_brightobj.transform.localPosition, new Vector3(0f, this.m_brightobj.transform.localPosition.y, this.m_brightobj.transform.localPosition.z), 0);
		this.m_player_texiaos[this.m_select - 1].SetActive(false);
	}

	/// <summary>
	/// Turns off every model and effect, slides every panel off screen, clears the selection and
	/// hands control back to the main menu.
	/// </summary>
	public void hide()
	{
		for (int i = 0; i < this.m_players.Length; i++)
		{
			this.m_players[i].gameObject.SetActive(false);
			this.menu_player_eff_gos[i].SetActive(false);
			this.m_player_texiaos[i].SetActive(false);
		}
		Z_Tools.playPositionAnim(this.m_leftobj, this.m_movespeed, this.m_leftobj.transform.localPosition, new Vector3(500f, this.m_leftobj.transform.localPosition.y, this.m_leftobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_bleftobj, this.m_movespeed, this.m_bleftobj.transform.localPosition, new Vector3(500f, this.m_bleftobj.transform.localPosition.y, this.m_bleftobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_juesebtn, this.m_movespeed, this.m_juesebtn.transform.localPosition, new Vector3(-500f, this.m_juesebtn.transform.localPosition.y, this.m_juesebtn.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_bottomobj, this.m_movespeed, this.m_bottomobj.transform.localPosition, new Vector3(500f, this.m_bottomobj.transform.localPosition.y, this.m_bottomobj.transform.localPosition.z), 0);
		Z_Tools.playPositionAnim(this.m_brightobj, this.m_movespeed, this.m_brightobj.transform.localPosition, new Vector3(500f, this.m_brightobj.transform.localPosition.y, this.m_brightobj.transform.localPosition.z), 0);
		this.m_select = 0;
		this.m_mainMenu.m_iscreate = false;
		this.m_mainMenu.showMainMenu();
	}

	public void CreateJueSe()
	{
		string inputText = this.m_inputlabel.text;
		// Strips '|', several kinds of space including the ideographic space U+3000, and line
		// breaks. Only this cleaned name is sent; the input label keeps what the user typed.
		string cleanedName = inputText.Replace("|", string.Empty).Replace(" ", string.Empty).Replace("\u3000", string.Empty).Replace(" ", string.Empty).Replace("\n", string.Empty).Replace("\r", string.Empty);
		if (string.IsNullOrEmpty(cleanedName))
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("tishi_nameEmpty"), new Action(this.okHandler));
		}
		else
		{
			// This wait dialog stays up until createPlayerFail hides it.
			C_WaiteControl.ShowDialog();
			G_MusicManager.playEffectMusic("sys31", true, false, 0, 0);
			PlayerDevID.getInstants().u_id = string.Empty;
			LoginZoneManager.getInstants().createNewPlayer(this.m_select, cleanedName, this.m_mainMenu.currentIndex, PlayerDevID.getInstants().zone.getId(), 1);
		}
	}

	/// <summary>
	/// Marks the player as new, stores the chosen class in Const.PLAYER_KIND, saves local
	/// parameters and opens the server connection.
	/// </summary>
	public void startGame()
	{
		G_GameDataCentre.isNewPlayer = true;
		Const.PLAYER_KIND = this.m_select;
		LocalApi.setLocalPara();
		SConnectionGUI.instance.StartConnect();
	}

	/// <summary>
	/// Closes the wait dialog that CreateJueSe opened and reports that the name already exists.
	/// </summary>
	public void createPlayerFail()
	{
		C_WaiteControl.HideDialog();
		C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("tishi_nameExist"), new Action(this.okHandler));
	}
}
