/*
 * Sets a decoration icon's sprite and scale from a 1-based index. For example, 3 gives sprite
 * zhuangshi_03 and scale icon_size[2].
 */
using UnityEngine;

public class Z_LevelZhuangShi : MonoBehaviour
{
	public UISprite icon;

	public Vector3[] icon_size;

	private void Start()
	{
	}

	public void Init(int icon_index)
	{
		icon.spriteName = "zhuangshi_" + icon_index.ToString("d2");
		icon.transform.localScale = icon_size[icon_index - 1];
	}
}
