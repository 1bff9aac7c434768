/*
 * Lays out chapter entries under pos_tran and links each one back to this object for jumps. Init
 * first deactivates every child, then builds chapters 0 to zhangtotal_num-1. For each, it reuses
 * the child named level_zhang plus the index, or instantiates zhang_res_go if there is none. It
 * then reactivates the entry, stacks it down the list and passes its pack number to
 * Z_Level_Zhang.Init. GoToZhangJie forwards to G_LevelManager.
 */
using UnityEngine;

public class Z_Level_ZhangJie : MonoBehaviour {

	public GameObject zhang_res_go;
	public Transform pos_tran;
	public UIAnchor anchor;

	// Use this for initialization
	void Start () {
		anchor.uiCamera = G_PanelRoot.instance.uiCamera;
	}

	public void Init(int current_zhang_num, int portalID, int zhangtotal_num, string[] zhang_num_list ){
		//先讲子物体全部隐藏
		for (int i=0; i<pos_tran.childCount; i++) {
						pos_tran.GetChild(i).gameObject.SetActive(false);
				}
		for (int i=0; i<zhangtotal_num; i++) {
				

			Transform zhang_tran = pos_tran.FindChild("level_zhang" + i);
			//如果子物体之前不存在，实例化instantiate
			if(zhang_tran==null){
				GameObject go = (GameObject)GameObject.Instantiate(zhang_res_go);
				zhang_tran = go.transform;
			}
			zhang_tran.gameObject.SetActive(true);
			zhang_tran.name = "level_zhang" + i;
			zhang_tran.parent = pos_tran;

			// Each entry sits 144 below the previous one, starting at -84; for example, entry 2 is
			// at y -372.
			zhang_tran.localPosition = new Vector3(0, -144f * i +-840f/10f, 0);
			zhang_tran.localScale = Vector3.one;

			Z_Level_Zhang z_level_zhang = zhang_tran.GetComponent<Z_Level_Zhang>();
			int zhangnum = i;
			// Only even positions of zhang_num_list are read, so it needs at least 2 *
			// zhangtotal_num - 1 entries.
			int pack_num = int.Parse(zhang_num_list[i*2]);
			z_level_zhang.Init(current_zhang_num, zhangnum, portalID, this, pack_num );
		}
	}

	/// <summary>
	/// 跳转
	/// </summary>
	/// <param name="zhang_num">章节编号</param>
	/// <param name="portalID">地图传送点</param>
	public void GoToZhangJie(int zhang_num, int portalID)
	{
		G_LevelManager.instance.SFSB01GoToZhang(zhang_num, portalID);
	}
}
