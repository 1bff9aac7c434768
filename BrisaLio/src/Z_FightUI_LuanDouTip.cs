/*
 * Fills in and shows the end-of-brawl result panel. ShowLuanDouTip finds or creates the LuanDouTip
 * object under the prompt root and calls show. show sets the trophy, gold and badge layout for a
 * loss, or for a win of pk_type 0 or 1, and then turns the AI pause off. OkBtn leaves the fight
 * and destroys the panel.
 */
using UnityEngine;

public class Z_FightUI_LuanDouTip : MonoBehaviour {
	public UILabel jiangpai_num_label;
	public UILabel my_jiangpai_num_label;
	public UILabel gold_num_label;

	public Transform daren_tran;
	public Transform gold_tran;

	public GameObject up_go;
	public GameObject down_go;

	public UISprite state_sp;

	void Start () {
	
	}

	public void show(int pk_type,int result , int moneyAdd , int actorGold , int selfCup , int oppCup,int dacheng_result,int self_add_count,int opp_add_count) {
		my_jiangpai_num_label.text = Z_Tools.ui_chars_get("dangqianzongjiangbeishu") + ":" + selfCup;

		// Result 0 is a loss: it shows the failure sprite, 0 gold and no badge, and sets the game
		// helper flag. For pk_type 0, a positive self_add_count gets a "+" (3 shows as +3, while
		// -2 shows as -2). Other pk types show -0.
		if(result == 0) {
			state_sp.spriteName = "wz_shibai";

			if(pk_type == 0) {
				if(self_add_count > 0) {
					jiangpai_num_label.text = Z_Tools.ui_chars_get("nishiqule") + "[ff0000]+" + self_add_count + "[-]";
				} else {
					jiangpai_num_label.text = Z_Tools.ui_chars_get("nishiqule") + "[ff0000]" + self_add_count + "[-]";
				}
			} else {
				jiangpai_num_label.text = Z_Tools.ui_chars_get("nishiqule") + "[ff0000]-0" + "[-]";
			}

			gold_num_label.text = "0";

			up_go.transform.localPosition = new Vector3(0,0,0);
			down_go.SetActive(true);

			daren_tran.gameObject.SetActive(false);

			Z_Hall_MonoManager.isShowGameHelper = true;
		} else {
			// A nonzero result counts as a win. Type 0 shows moneyAdd and, only when
			// dacheng_result is nonzero, the badge.
			if(pk_type == 0) {
				state_sp.spriteName = "wz_shengli";
				jiangpai_num_label.text = Z_Tools.ui_chars_get("nihuodelewupin") + "[00ff00]+" + self_add_count + "[-]";

				gold_num_label.text = moneyAdd.ToString();

				up_go.transform.localPosition = new Vector3(0,0,0);
				down_go.SetActive(true);

				if(dacheng_result == 0) {
					daren_tran.gameObject.SetActive(false);
				} else {
					daren_tran.gameObject.SetActive(true);
				}
			} else if(pk_type == 1) {
				state_sp.spriteName = "wz_shengli";
				jiangpai_num_label.text = Z_Tools.ui_chars_get("nihuodelewupin") + "[00ff00]+" + self_add_count + "[-]";
				
				gold_tran.gameObject.SetActive(false);

				if(dacheng_result == 0) {
					daren_tran.gameObject.SetActive(false);

					up_go.transform.localPosition = new Vector3(0,-30,0);
					down_go.SetActive(false);
				} else {
					down_go.SetActive(true);
					up_go.transform.localPosition = new Vector3(0,0,0);

					daren_tran.gameObject.SetActive(true);
					daren_tran.localPosition = new Vector3(-161,0,0);
				}
			}
		}


		RENLETEC_WorldManager.getInstance().setPauseAiOnOff(false);
	}

	public void hide() {
		Destroy(gameObject);
	}

	void OkBtn() {
		G_SceneManager.leaveFight(false);
		hide();
	}

	void HelpBtn() {

	}

	public static void ShowLuanDouTip(int pk_type,int result , int moneyAdd , int actorGold , int selfCup , int oppCup,int dacheng_result,int self_add_count,int opp_add_count) {
		Transform LuanDouTip = G_PanelRoot.instance.promptRoot.FindChild ("LuanDouTip");
		Transform parent_ = null;
		if(parent_ == null) {
			if(BattleZoneManager.getInstants().state != (int)BattleZoneState.BZone_Room) {
				parent_ = G_PanelRoot.instance.promptRoot;
			} else {
				parent_ = G_PanelRoot.instance.promptRoot;
			}
		}

		// The panel is created once, named so the lookup above finds it again, and placed at z
		// -1500 under the prompt root.
		if(LuanDouTip == null) {
			GameObject game_object = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/LuanDouTip")) as GameObject;
			LuanDouTip = game_object.transform;
			LuanDouTip.name = "LuanDouTip";
			LuanDouTip.parent = parent_;
			LuanDouTip.localScale = Vector3.one;
			LuanDouTip.localPosition = new Vector3(0,0,-1500);
		}

		Z_FightUI_LuanDouTip cont = LuanDouTip.GetComponent<Z_FightUI_LuanDouTip>();
		cont.show(pk_type,result , moneyAdd , actorGold , selfCup , oppCup,dacheng_result,self_add_count,opp_add_count);
	}
}
