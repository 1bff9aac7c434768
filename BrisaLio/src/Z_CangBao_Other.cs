/*
 * Sets one entry's look as open or locked. SetOpen stores the state, renames the GameObject to a
 * two-digit key that is offset by 90 when locked, and shows or hides the locked overlay. It then
 * tints every sprite in sps through SetBgColor, white when open and gray when locked.
 */
using UnityEngine;

public class Z_CangBao_Other : MonoBehaviour
{
	public bool isOpen;

	public GameObject unopen_state_go;

	public Z_CangBao_IsOpen isopen;

	public GameObject jinru_btn;

	public UISprite[] sps;

	private bool isShowOpenEff;

	public int open_type;

	public Z_CangBao_Other()
	{
	}

	private void Start()
	{
		this.isShowOpenEff = false;
	}

	public void SetOpen(bool isOpen, int open_lv, int shunxu_index, int scroll_bar_index, string open_str = "")
	{
		this.isOpen = isOpen;
		if (isOpen)
		{
			if (scroll_bar_index > 0)
			{
				// When scroll_bar_index is above zero, every open entry gets the name "00",
				// whatever its order index.
				shunxu_index = 0;
			}
			base.gameObject.transform.name = shunxu_index.ToString("d2");
			this.unopen_state_go.SetActive(false);
			this.SetBgColor(Color.white);
			this.jinru_btn.SetActive(false);
		}
		else
		{
			this.isopen.Init(open_lv, this.open_type);
			this.unopen_state_go.SetActive(true);
			// A locked entry at index 3 is named "93". "d2" only pads to at least two digits, so
			// index 15 gives "105".
			base.gameObject.transform.name = (90 + shunxu_index).ToString("d2");
			this.SetBgColor(Color.gray);
			this.jinru_btn.SetActive(false);
		}
	}

	public void SetBgColor(Color mc)
	{
		UISprite[] array = this.sps;
		for (int i = 0; i < array.Length; i++)
		{
			UISprite uISprite = array[i];
			uISprite.color = mc;
		}
	}
}
