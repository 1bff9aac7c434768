/*
 * Shows one function button as selected (background "com_bg_red01", label offset 5) or unselected
 * (background "com_bg_red02", label offset 3), and plays a sound effect when clicked.
 */
using UnityEngine;

public class Z_MyRole_FuncBtn : MonoBehaviour {

	public UISprite bg_sp;
	public UISprite wz_sp;

	private Transform myTransform;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Init(bool isOpen)
	{
		myTransform=transform;

		if(isOpen)
		{
			bg_sp.spriteName="com_bg_red01";
			wz_sp.transform.localPosition=new Vector3(5,0,0);
		}
		else
		{
			bg_sp.spriteName="com_bg_red02";
			wz_sp.transform.localPosition=new Vector3(3,0,0);
		}
	}

	void OnClick()
	{
		G_MusicManager.playEffectMusic("sys27",true);
	}
}
