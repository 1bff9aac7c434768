/*
 * Shows a buff tooltip. Show calls CheckIsExited, which reuses the child named TipBuff under the
 * prompt root or instantiates the prefab when none is found. It then calls Init to fill the
 * tooltip from the state data. CheckIsExited also resets the name, parent, scale and position and
 * activates the object. When both the level manager and the hall manager exist, it hands hide to
 * the hall manager.
 */
using UnityEngine;

public class UI_TipBuff : MonoBehaviour
{

	public const string PATH = "UI/Tip/TipBuff";

	public const string GO_NAME = "TipBuff";

	[SerializeField]
	UILabel label_name;
	
	
	[SerializeField]
	UILabel label_introduce;
	
	
	[SerializeField]
	UISprite sprite_icon;
	
	[SerializeField]
	public GameObject go_huodongbuff;
	
	Transform myTransform;
	void Awake(){
		myTransform = transform;
	}

	public void Init (Z_State_data_info buffinfo ,bool ishuodongbuff = false) {
		
		if (go_huodongbuff) {
			go_huodongbuff.SetActive(ishuodongbuff);
		}
		
		// The activity marker is toggled before this check, so a null buffinfo still updates it
		// but leaves the previous icon and text in place.
		if (null == buffinfo) {
			
			return;
		}
		
		sprite_icon.spriteName = "state_"+buffinfo.getGoal();
		label_introduce.text = buffinfo.getStateIntroduce();
		label_name.text = buffinfo.getStatename();
	
	}
	public void hide(){
		
			// Moves the panel far off-screen, keeping its z, before deactivating it.
			myTransform.localPosition =new Vector3(10000,10000,myTransform.localPosition.z);
			gameObject.SetActive(false);
	}
	
	public static void  Show (Z_State_data_info buffinfo, bool ishoudongbuff = false) {
		UI_TipBuff panelmanager = CheckIsExited();		
		panelmanager.Init (buffinfo , ishoudongbuff);
		
	}
	
	public void BackButton ()
	{
		hide ();
	}
	
	public static UI_TipBuff CheckIsExited (Transform parent = null)
	{
		
		if(null ==parent)
		{
		if(BattleZoneManager.getInstants().state != 6)
		{
		
			parent = G_PanelRoot.instance.promptRoot;
				
		}
		else
		{
		parent = G_PanelRoot.instance.promptRoot;
		}
			
		}
		Transform tran =null;
		if(parent != null )
		 tran = parent.FindChild (GO_NAME);
		
		if (null == tran) {
			GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab(PATH)) as GameObject;
			tran = go.transform;
		}
		if (tran) {
			tran.name = GO_NAME;
			tran.parent = parent;
			tran.localScale = Vector3.one;
			
			tran.localPosition = new Vector3(0,0,-1200);
		}
		tran.gameObject.SetActive(true);
		UI_TipBuff ret = tran.GetComponent <UI_TipBuff>();
		
		
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance ) {
		
		Z_Hall_MonoManager.Instance.AddHideActionToList (ret.hide);
		}
		return ret;
		
	}
	
	
}
