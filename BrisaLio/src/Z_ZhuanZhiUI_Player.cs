/*
 * Shows the player's character model in a preview for a given advancement count. Init places the
 * preview camera by screen aspect and builds the model once under player_go. It then passes the
 * profession and count to SetZhuanZhiNumHairTao on the role controller it attached. Outfit changes
 * requested through SetClothesID or isResetClothes are carried out on the next Update.
 */
using UnityEngine;

public class Z_ZhuanZhiUI_Player : MonoBehaviour {

	public Vector3[] camera_pos;

	public GameObject player_go;
	public Camera player_camera;
	
	private Z_Collider_Manager collider_manager;
	private Z_MyRole_Controller role_controller;
	
	private GameObject player_model;

	public bool isPlayerStandLeft;

	public bool isUpdateClothes;

	public bool isResetClothes;

	public int set_clothes_id;
	
	/// <summary>
	/// show_type is height/width times 100, truncated. 1080x1920 gives 56 and uses camera_pos[2],
	/// 640x960 gives 66 and uses camera_pos[1], and 1536x2048 gives 75 and uses camera_pos[0].
	/// </summary>
	public void Init(int zhuanzhi_num)
	{
		//根据像素适配视图
		int show_type=(int)((float)Screen.height/(float)Screen.width*100);
		
		float move_right=0;
		float weight=0;
		
		if (show_type>70&&show_type<=75) {
			
			//camera
			player_camera.transform.localPosition=camera_pos[0];
			
		}else if(show_type>58&&show_type<=70){
			
			//camera
			player_camera.transform.localPosition=camera_pos[1];
			
		}else
		{
			//camera
			player_camera.transform.localPosition=camera_pos[2];
		}
		
		CreatPlayer();
		role_controller.SetZhuanZhiNumHairTao(Z_Player_Manager.getInstants().getPlayeInfo().getProfession(),zhuanzhi_num);
	}
	

	
	public void CreatPlayer()
	{
		// The model is built once per player_go; later calls return here and keep the role
		// controller from the first call.
		if((bool)player_go.transform.FindChild("MyRoleModel")){
			return;
		}
		// The prefab follows Const.PLAYER_KIND, not the profession read in Init.
		switch(Const.PLAYER_KIND)
		{
		case (int)Const.PROFESSION.PF_XINGSHUSHI:player_model=Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;break;
		case (int)Const.PROFESSION.PF_CHIKUANG:player_model=Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;break;
		case (int)Const.PROFESSION.PF_MOXIA:player_model=Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;break;
		case (int)Const.PROFESSION.PF_WUDAO:player_model=Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;break;
		}
		role_controller = player_model.AddComponent<Z_MyRole_Controller>();
		
		player_model.transform.parent=player_go.transform;
		player_model.transform.localPosition=Vector3.zero;
		player_model.transform.localScale=Vector3.one;
		player_model.transform.name="MyRoleModel";
		
		collider_manager=player_model.GetComponent<Z_Collider_Manager>();
		collider_manager.isSkillScene=true;
	}
	
	/// <summary>
	/// Records the outfit and cancels any pending reset; the change is applied on the next Update.
	/// </summary>
	public void SetClothesID(int id)
	{
		set_clothes_id=id;
		isUpdateClothes=true;
		isResetClothes=false;
	}
	void Update () {
		UpdateSetClothes();
	}

	public void UpdateSetClothes()
	{
		// Only parts 11 and above are put on the model; an unknown ID or a lower part is skipped.
		// Either way, the waiting dialog is hidden and the request is cleared.
		if(isUpdateClothes)
		{
			itemObject io = new itemObject();
			
			Z_Equip_data equip_data=Z_Equip_data_Control.getInstants().getEquipDataByID(set_clothes_id);
			
			if (equip_data!=null) {
				
				io.Data=equip_data;
				
				if (equip_data.getPart()>=11) {
					role_controller.SetOneEquipClothes(Const.PLAYER_KIND ,io,0);
				}
				
			}
			
			C_WaiteControl.HideDialog();
			isUpdateClothes=false;
		}
		
		// A reset is checked after any outfit change in the same frame, so both can run in one
		// Update.
		if (isResetClothes) {
			ResetPlayerButton();
			isResetClothes=false;
		}
	}
	
	/// <summary>
	/// 重置角色按钮
	/// </summary>
	private void ResetPlayerButton()
	{
		role_controller.ResetAllMyClothes();
	}
}
