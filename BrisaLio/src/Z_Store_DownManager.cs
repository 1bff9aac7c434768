using UnityEngine;

/// <summary>
/// Refreshes both balance labels every frame, so a purchase shows at once without any event.
/// </summary>
public class Z_Store_DownManager : MonoBehaviour {

	public UILabel actorgold_label;
	public UILabel actordiamond_label;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		actorgold_label.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold().ToString();
		actordiamond_label.text = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond().ToString();
	}
}
