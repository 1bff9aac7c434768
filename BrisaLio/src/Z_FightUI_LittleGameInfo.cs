/*
 * Rebuilds a table of time and description rows from the shared static lists whenever
 * isUpdateGameInfo is set. It reuses children named GameLabels00, GameLabels01 and so on, and
 * hides GO when the list is empty. show loads the row prefab and asks ChatManager for tips by a
 * level kind derived from the current level ID.
 */
using UnityEngine;
using System.Collections;

public class Z_FightUI_LittleGameInfo : MonoBehaviour {
	public static bool isUpdateGameInfo;
	public static ArrayList time_list = new ArrayList();
	public static ArrayList des_list = new ArrayList();

	public UITable table;
	public GameObject GO;

	GameObject game_label_go;

	void Start () {
	
	}

	public void show() {
		if(game_label_go == null) {
			game_label_go = Z_Tools.LoadResourcesPrefab("UI/Fight/GameLabels");
		} 

		int level_id_kind = 1;

		// KuangDong levels give kind 1, LongXue levels give 2, and one specific level gives 3. Any
		// other level stays at 1.
		if(G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.KuangDong_ID[1]) {
			level_id_kind = 1;
		} else if(G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1]) {
			level_id_kind = 2;
		} else if(G_GameDataCentre.currentLevelID == 2090303) {
			level_id_kind = 3;
		}

		ChatManager.getInstance().responseTiShiMessageByType(level_id_kind);
	}

	void Update () {
		if(isUpdateGameInfo) {
			if(time_list.Count == 0) {
				GO.SetActive(false);
			} else {
				GO.SetActive(true);
			}

			// des_list is read at the same index as time_list, so it must hold at least as many
			// entries. Index 3 maps to the child GameLabels03.
			for(int i = 0;i < time_list.Count;i++) {
				int index = i;
				
				Transform game_label_tran = table.transform.FindChild("GameLabels" + index.ToString("d2"));
				if(game_label_tran == null) {
					GameObject game_label = Instantiate(game_label_go) as GameObject;
					game_label_tran = game_label.transform;
				}
				game_label_tran.parent = table.transform;
				game_label_tran.name = "GameLabels" + index.ToString("d2");
				game_label_tran.localPosition = Vector3.zero;
				game_label_tran.localScale = Vector3.one;
				
				Z_FightUI_LittleGameLabel game_label_script = game_label_tran.GetComponent<Z_FightUI_LittleGameLabel>();
				
				string time = (string)time_list[i];
				string des = (string)des_list[i];
				
				game_label_script.Init(time,des);
			}
			
			table.Reposition();
			
			// Cleared after a single rebuild, so the table only changes when the flag is set
			// again.
			isUpdateGameInfo = false;
		}
	}
}
