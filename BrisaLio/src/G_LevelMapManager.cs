/*
 * Lays out the chapter map screen. InitZhangJie fills the chapter selector, the name label and an
 * optional title badge. InitMapBg sizes the scrolling background and adapts the layout to the
 * screen's aspect. resetClip computes a scroll value into sv, and SetScrollBar applies it a tenth
 * of a second later through Invoke.
 */
using UnityEngine;

public class G_LevelMapManager : MonoBehaviour
{
	public UIDraggablePanel dragPanel;

	public Transform BackBtn_tran;

	public Transform juanzhou_left;

	public Transform juanzhou_right;

	public Transform dragPanel_pos_tran;

	public Transform powerPanel_tran;

	public Transform bodyItem_tran;

	public Transform zhuangshi_tran;

	public Transform compnentPanel;

	public Transform powerPanel;

	public Transform bodyItem;

	public Z_Level_ZhangJie zhangjie;

	public UILabel level_name_label;

	public UIScrollBar scroll_bar;

	public UISlider slider;

	public Z_Level_Chenghao level_chenghao;

	public Z_MapBg map_bg;

	private int bg_num;

	private float minX = -219f;

	private float maxX = 275f;

	private float ratio = 1f;

	/// <summary>
	/// Width of one background tile; multiplied by the tile count to get max_map_x.
	/// </summary>
	private float one_map_length = 920f;

	private float max_map_x;

	/// <summary>
	/// Offset added to a map x before it is divided by max_map_x in resetClip.
	/// </summary>
	private float map_left_x = -350f;

	/// <summary>
	/// Scroll value pending between resetClip and SetScrollBar.
	/// </summary>
	private float sv;

	private void Start()
	{
	}

	public void InitZhangJie(int current_zhang_num, int portalID, int zhangtotal_num, string zhang_name, string[] zhang_num_list)
	{
		zhangjie.Init(current_zhang_num, portalID, zhangtotal_num, zhang_num_list);
		level_name_label.text = zhang_name;
		int[] array = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getLevel_chenghao());
		level_chenghao.hide();
		// zhang_num_list holds two entries per chapter, with the chapter number at the even slot.
		// For example, index 1 reads element 2.
		int chapterNum = int.Parse(zhang_num_list[current_zhang_num * 2]);
		// The configured list is read as pairs (chapter number, title ID). The badge is hidden
		// first; for each matching pair show is called, so the last match decides the sprite.
		for (int i = 0; i < array.Length; i += 2)
		{
			int titleChapter = array[i];
			int chenghao_id = array[i + 1];
			if (titleChapter == chapterNum)
			{
				level_chenghao.show(chenghao_id);
			}
		}
		G_MusicManager.playEffectMusic("sys112", true, false, 0, 0);
	}

	public void InitMapBg(float max_pos_x)
	{
		// SetBgSp returns the number of background tiles. For example, 3 tiles give max_map_x = 3
		// * 920 = 2760.
		bg_num = map_bg.SetBgSp(max_pos_x);
		max_map_x = (float)bg_num * one_map_length;
		AutoSize();
		dragPanel.horizontalScrollBar = scroll_bar;
	}

	public void AutoSize()
	{
		// Uses the same truncated height/width*100 buckets as the chest panel.
		int num = (int)((float)Screen.height / (float)Screen.width * 100f);
		// The body scale is 0.8 on every aspect.
		bodyItem_tran.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		if (num > 70 && num <= 75)
		{
			// Only the x values change, keeping y and z. The clip width grows from 575 to 655 to
			// 790 as the screen gets wider, and the scroll ends move outward to match.
			dragPanel.panel.clipRange = new Vector4(dragPanel.panel.clipRange.x, dragPanel.panel.clipRange.y, 575f, dragPanel.panel.clipRange.w);
			juanzhou_left.localPosition = new Vector3(-298.7f, juanzhou_left.localPosition.y, juanzhou_left.localPosition.z);
			juanzhou_right.localPosition = new Vector3(300.4f, juanzhou_right.localPosition.y, juanzhou_right.localPosition.z);
			dragPanel_pos_tran.localPosition = new Vector3(0f, dragPanel_pos_tran.localPosition.y, dragPanel_pos_tran.localPosition.z);
			BackBtn_tran.localPosition = new Vector3(223.3f, BackBtn_tran.localPosition.y, BackBtn_tran.localPosition.z);
			powerPanel_tran.localPosition = new Vector3(0f, powerPanel_tran.localPosition.y, powerPanel_tran.localPosition.z);
		}
		else if (num > 58 && num <= 70)
		{
			dragPanel.panel.clipRange = new Vector4(dragPanel.panel.clipRange.x, dragPanel.panel.clipRange.y, 655f, dragPanel.panel.clipRange.w);
			juanzhou_left.localPosition = new Vector3(-339.7f, juanzhou_left.localPosition.y, juanzhou_left.localPosition.z);
			juanzhou_right.localPosition = new Vector3(340.4f, juanzhou_right.localPosition.y, juanzhou_right.localPosition.z);
			dragPanel_pos_tran.localPosition = new Vector3(-42.6f, dragPanel_pos_tran.localPosition.y, dragPanel_pos_tran.localPosition.z);
			BackBtn_tran.localPosition = new Vector3(260f, BackBtn_tran.localPosition.y, BackBtn_tran.localPosition.z);
			powerPanel_tran.localPosition = new Vector3(-36f, powerPanel_tran.localPosition.y, powerPanel_tran.localPosition.z);
		}
		else
		{
			dragPanel.panel.clipRange = new Vector4(dragPanel.panel.clipRange.x, dragPanel.panel.clipRange.y, 790f, dragPanel.panel.clipRange.w);
			juanzhou_left.localPosition = new Vector3(-406.7f, juanzhou_left.localPosition.y, juanzhou_left.localPosition.z);
			juanzhou_right.localPosition = new Vector3(407.4f, juanzhou_right.localPosition.y, juanzhou_right.localPosition.z);
			dragPanel_pos_tran.localPosition = new Vector3(-110f, dragPanel_pos_tran.localPosition.y, dragPanel_pos_tran.localPosition.z);
			BackBtn_tran.localPosition = new Vector3(327f, BackBtn_tran.localPosition.y, BackBtn_tran.localPosition.z);
			powerPanel_tran.localPosition = new Vector3(-100f, powerPanel_tran.localPosition.y, powerPanel_tran.localPosition.z);
		}
	}

	public void SetScrollBar()
	{
		// Values within 0.2 of either end snap to that end. For example, 0.85 becomes 1, 0.1
		// becomes 0 and 0.5 stays.
		if (sv > 0.8f)
		{
			sv = 1f;
		}
		else if (sv < 0.2f)
		{
			sv = 0f;
		}
		scroll_bar.scrollValue = sv;
		// The slider mirrors the scroll bar's value.
		slider.sliderValue = scroll_bar.scrollValue;
	}

	public void resetClip(float posXMin, float posXMax, float posX)
	{
		sv = 0f;
		// Positions below 300 scroll fully left. Otherwise the value is (posX + 350) / max_map_x;
		// for example, posX 1030 with max 2760 gives 1380/2760 = 0.5.
		if (posX < 300f)
		{
			sv = 0f;
		}
		else
		{
			sv = (posX - map_left_x) / max_map_x;
		}
		// Invoke looks the method up by name, so this string must match SetScrollBar.
		Invoke("SetScrollBar", 0.1f);
	}
}
