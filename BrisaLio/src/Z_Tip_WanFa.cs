/*
 * Holds title and description labels; hide destroys the panel.
 */
using UnityEngine;

public class Z_Tip_WanFa : MonoBehaviour {

	public UILabel title_label;
	public UILabel des_label;

	void Start () {
	
	}

	public void hide()
	{
		Destroy(gameObject);
	}

}
