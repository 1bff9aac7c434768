/*
 * Shows an unlock panel whose back button and description appear only after a delay.
 * SetZhunHunUnLock just stores a flag and text in statics. ShowZhenHunUnlock finds or creates the
 * panel under the prompt root and calls Init, which hides the button and text and sets
 * Z_ZhenHunOpenGuang.isShow. Update reveals them once more than two seconds have passed, and hide
 * sets Z_ZhenHunOpenGuang.isHide before destroying the panel.
 */
using UnityEngine;

public class Z_ZhenHunUnLock : MonoBehaviour {

	public static bool isShowZhenHunUnlock = false;
	public GameObject BackBtn_go;
	public UILabel des_label;

	public GameObject ani_go;

	/// <summary>
	/// Value 0 means waiting for the reveal and 1 means revealed, which stops Update from counting.
	/// </summary>
	int stype = 0;

	float wait_time;

	public static string UnlockZhenHunDes = string.Empty;

	public static void SetZhunHunUnLock(string des)
	{
		isShowZhenHunUnlock = true;
		UnlockZhenHunDes = des;
	}

	void Start () {
	
	}

	public void Init(string des)
	{
		BackBtn_go.SetActive(false);
		des_label.enabled = false;
		des_label.text = des;
		ani_go.SetActive(true);
		stype = 0;
		wait_time = 0;
		Z_ZhenHunOpenGuang.isShow = true;
	}

	void Update(){
		if(stype == 0){
			wait_time += Time.deltaTime;
			if(wait_time > 2){
				BackBtn_go.SetActive(true);
				des_label.enabled = true;
				stype = 1;
			}
		}
	}

	public void hide()
	{
		Z_ZhenHunOpenGuang.isHide = true;
		Destroy(gameObject);
	}

	static public void ShowZhenHunUnlock(string des)
	{
		
		Transform message = G_PanelRoot.instance.promptRoot.FindChild ("ZhenHunUnLock");
		
		Transform fu_node = null;
		
		if (null == fu_node) {
			if ( BattleZoneManager.getInstants().state != (int)BattleState.Entry ){
				fu_node = G_PanelRoot.instance.promptRoot;
			}else{
				fu_node = G_PanelRoot.instance.promptRoot;
			}
		}
		
		if(null == message){
			
			GameObject obj  = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/ZhenHunUnLock")) as GameObject;
			message       = obj.transform;
			message.name  = "ZhenHunUnLock";
			message.parent = fu_node;
			message.localScale = Vector3.one;
			message.localPosition = new Vector3(0 , 0 , -1500f);
			
		}
		
		Z_ZhenHunUnLock tip  = message.GetComponent<Z_ZhenHunUnLock>();
		tip.Init(des);

	}

}
