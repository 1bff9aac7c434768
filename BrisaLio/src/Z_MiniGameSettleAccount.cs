/*
 * Runs the result screen after a mini game. getInstance builds one instance from a prefab on first
 * use. show hides the game UI, stops player and AI control, fills the labels and the kill and item
 * grids for game type 0 or 1, and starts the first animator clip. onefinish plays the second clip
 * and twofinish calls ShowMain, which sets anim_index to 1. From then on, Update steps through a
 * state machine that reveals the results one part at a time and ends by showing the exit button.
 * showCountDown restores the game UI, starts the return countdown and destroys this screen.
 */
using UnityEngine;
using System.Collections;

public class Z_MiniGameSettleAccount : MonoBehaviour {

	public GameObject xianshihuodong_go;
	
    public GameObject m_bg;

    public Animator m_animator;

    public GameObject m_exitobj;

    public UILabel finishTime_label;
    public UILabel title_label;
    public UILabel info_label;

    public UISprite monster_state_sp;
    public UISprite item_state_sp;

    public Z_MiniGameMonsterInfo[] monster_infos;
    public Z_MiniGameItemInfo[] item_infos;
    public GameObject monster_go;
    public GameObject get_go;

    public GameObject longxueTotalGet_go;
    public UILabel longxue_total_get_label;

    public GameObject zhuzi_go;
    public UILabel zhuzi_num_label;
	
	private int game_type;
	
	/// <summary>
	/// Cleared in OnDestroy, so after hide destroys the screen the next getInstance loads a fresh
	/// copy.
	/// </summary>
	private static Z_MiniGameSettleAccount instance = null;
    public static Z_MiniGameSettleAccount getInstance()
    {
        if (null == instance)
        {
            GameObject rw = Instantiate(Resources.Load("Prefabs/UI/SettleAccounts/miniGameSettleAccount")) as GameObject;
            // Parented to the main UI root's parent rather than to the root, so it stays active
            // when show deactivates the root.
            rw.transform.parent = G_PanelRoot.instance.uiRoot.parent;
            rw.transform.localScale = Vector3.one;
            rw.transform.localPosition = new Vector3(0, 0, -500);
            instance = rw.GetComponent<Z_MiniGameSettleAccount>();
        }
        return instance;
    }

    private void Awake()
    {
        // The integer value of height times 100 divided by width picks the background scale.
        // Height 1080 and width 1920 give 56 and scale 1.4; 1536 by 2048 gives 75 and scale 1.0;
        // 600 by 960 gives 62 and scale 1.2. Values in the gaps, such as 58 or 68, fall to the
        // default of 1.2.
        int pxr_radio = (Screen.height * 100 / Screen.width);

        if (pxr_radio < 57)
        {
            m_bg.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        }
        else if (pxr_radio > 60 && pxr_radio <= 63)
        {
            m_bg.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        else if (pxr_radio > 70 && pxr_radio <= 75)
        {
            m_bg.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
        else
        {

            m_bg.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }

    }

	 void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    public int anim_index;
    public void show(int type)
    {
		this.xianshihuodong_go.SetActive(false);
		if(RENLETEC_WorldManager.getInstance().getDrobleDrop())
		{
			this.xianshihuodong_go.SetActive(true);
		}
		else
		{
			this.xianshihuodong_go.SetActive(false);
		}
		
        // Update animates whichever parts match this type, and it does nothing while anim_index is
        // 0, until ShowMain sets it.
        game_type = type;

        Const.setGameActorControl(false);
        Const.SetAiControl(false);

        
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(false);
        C_RebornQueRen.SetHideInAccount(true);
        G_GameDataCentre.hideUI();

            m_animator.Play("mini_settle_1");

        monster_go.SetActive(false);
        get_go.SetActive(false);
        longxueTotalGet_go.SetActive(false);

        zhuzi_go.SetActive(false);

        // Play time is measured from G_GameDataCentre.startTime and shown in whole minutes,
        // rounded down but never below 1: 59 seconds shows 1 and 150 seconds shows 2.
        float f_time = Time.time - G_GameDataCentre.startTime;
        int i_time = (int)f_time;
        int realM = i_time / 60;
        if (realM == 0)
        {
            realM = 1;
        }
        finishTime_label.text = realM+Z_Tools.ui_chars_get("fen");

       
        if (game_type == 0)
        {
            monster_state_sp.spriteName = "fight_jisha";
            item_state_sp.spriteName = "touqu";

            longxue_total_get_label.text = Z_FightUI_Manager.xiaotou_get_gold_num.ToString();
            

            int max_num = ClientConst.getInstants().getCangbao_game_max_times() + ClientConst.getInstants().getCangbao02_max_buy_times() + Z_Player_Manager.getInstants().GetVIPManager().Getdaxiaotou_da_num();
            int cangbao02_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times();
            // Runs left = base limit + bought runs + VIP extra - runs used, for example 2 + 1 + 1
            // - 3 = 1; the result replaces "Y" in the text.
            int reamin_num = max_num - cangbao02_times;

            title_label.text = Z_Tools.ui_chars_get("aboutopen_985");
            info_label.text = Z_Tools.ui_chars_get("minigamelongxueendstr").Replace("Y", reamin_num.ToString());





            // Counts each enemy id in the dead list, so [5, 5, 7] gives 5 twice and 7 once.
            Hashtable dead_enemy_hashtable = new Hashtable();
                foreach(int e_id in G_GameDataCentre.deadEnemyList)
                {
                    if(dead_enemy_hashtable.ContainsKey(e_id))
                    {
                        int num = (int)dead_enemy_hashtable[e_id];
                        num++;
                        dead_enemy_hashtable[e_id] = num;

                    }else
                    {
                        dead_enemy_hashtable.Add(e_id,1);
                    }
                }

            
            int i = 0;

            // Only as many distinct enemies as there are monster_infos slots are shown. Hashtable
            // enumeration does not follow insertion order, so which enemies fill the slots is not
            // fixed.
            foreach (DictionaryEntry de in dead_enemy_hashtable)
            {
                int key = (int)de.Key;
                int num = (int)de.Value;
                    if (i < monster_infos.Length)
                    {
                        monster_infos[i].Init(this, key, num);

                        i++;
                    }
            }

            Hashtable dt = TeamManager.getInstants().itemGetList;
            i = 0;
            foreach (DictionaryEntry de in dt)
            {
                int key = (int)de.Key;
                // Item ids from 710203 to 710208 are left out of the grid, and items beyond the
                // item_infos length are dropped.
                if (key >= 710203 && key <= 710208)
                {
                    continue;
                }
                int num = (int)de.Value;
                    if (i < item_infos.Length)
                    {
                        item_infos[i].Init(this, key, num);
                        i++;
                    }
            }
        }else if(game_type == 1)
        {
            // Type 1 leaves the monster slots untouched and instead shows
            // kuangdong_killshizhu_count next to zhuzi_go.
            monster_state_sp.spriteName = "cuihui";
            item_state_sp.spriteName = "huode";

            int cangbao01_times = Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times();
            int max_num = ClientConst.getInstants().getCangbao_game_max_times() + ClientConst.getInstants().getCangbao01_max_buy_times() + Z_Player_Manager.getInstants().GetVIPManager().Getdatie_da_num();
            int reamin_num = max_num - cangbao01_times;

            title_label.text = Z_Tools.ui_chars_get("aboutopen_19");
            info_label.text = Z_Tools.ui_chars_get("minigamekuangdongendstr").Replace("Y", reamin_num.ToString());
            zhuzi_num_label.text = "X" + G_GameDataCentre.kuangdong_killshizhu_count;


            
            Hashtable dt = TeamManager.getInstants().itemGetList;
            int i = 0;
            foreach (DictionaryEntry de in dt)
            {
                int key = (int)de.Key;
                if (key >= 710203 && key <= 710208)
                {
                    continue;
                }
                int num = (int)de.Value;
                if (i < item_infos.Length)
                {
                    item_infos[i].Init(this, key, num);
                    
                    i++;
                }
            }



        }
    }

    public void onefinish()
    {
        m_animator.Play("mini_settle_2");
    }
    public void twofinish()
    {
        ShowMain();

    }

    /// <summary>
    /// Hides every monster and item entry and sets anim_index to 1, which starts the reveal
    /// sequence in Update.
    /// </summary>
    public void ShowMain()
    {
        monster_go.SetActive(true);
        get_go.SetActive(true);
        anim_index = 1;

        for (int i = 0; i < monster_infos.Length; i++)
        {
            monster_infos[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < item_infos.Length; i++)
        {
            item_infos[i].gameObject.SetActive(false);
        }
    }

    void onHideSettleClick()
    {
        showCountDown();
    }

    /// <summary>
    /// Each frame advances at most one stage. For type 0 the stages are: fill the monster bar, play
    /// monster_infos 0, 1 and 2 until each reports isEnd, fill the item bar, play all item entries
    /// until every anim_index is 999, then show the gold total and the exit button. anim_index ends
    /// at 8, where no branch matches, so the sequence stops. Stages 2 to 4 need at least three
    /// monster_infos.
    /// </summary>
    void Update()
    {
        if (game_type == 0)
        {
            if (anim_index == 1)
            {
                // MoveTowards at 5 per second takes the bar from 0 to 1 in about 0.2 seconds.
                monster_state_sp.fillAmount = Mathf.MoveTowards(monster_state_sp.fillAmount, 1, 5 * Time.deltaTime);
                if (monster_state_sp.fillAmount >= 1)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 2)
            {
                monster_infos[0].UpdateAnim();

                if (monster_infos[0].isEnd)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 3)
            {
                monster_infos[1].UpdateAnim();

                if (monster_infos[1].isEnd)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 4)
            {
                monster_infos[2].UpdateAnim();

                if (monster_infos[2].isEnd)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 5)
            {
                item_state_sp.fillAmount = Mathf.MoveTowards(item_state_sp.fillAmount, 1, 5 * Time.deltaTime);
                if (item_state_sp.fillAmount >= 1)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 6)
            {
                for (int i = 0; i < item_infos.Length; i++)
                {
                    item_infos[i].UpdateAnim();
                }
                bool finish = true;

                for (int i = 0; i < item_infos.Length; i++)
                {
                    if (item_infos[i].anim_index != 999)
                    {
                        finish = false;
                    }
                }

                if(finish)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 7)
            {
                longxueTotalGet_go.SetActive(true);

                anim_index++;
                m_exitobj.SetActive(true);
            }


        }
        else if (game_type == 1)
        {
            if (anim_index == 1)
            {
                monster_state_sp.fillAmount = Mathf.MoveTowards(monster_state_sp.fillAmount, 1, 5 * Time.deltaTime);
                if (monster_state_sp.fillAmount >= 1)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 2)
            {
                // zhuzi_go pops in at double size, then the next stage shrinks it toward scale 1
                // at 20 units per second, a distance of about 1.73, and stops once x is 1.01 or
                // less.
                zhuzi_go.transform.localScale = new Vector3(2, 2, 2);
                zhuzi_go.SetActive(true);

                anim_index++;
            }
            else if (anim_index == 3)
            {
                zhuzi_go.transform.localScale = Vector3.MoveTowards(zhuzi_go.transform.localScale,Vector3.one, 20*Time.deltaTime);

                if (zhuzi_go.transform.localScale.x <= 1.01f)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 4)
            {
                item_state_sp.fillAmount = Mathf.MoveTowards(item_state_sp.fillAmount, 1, 5 * Time.deltaTime);
                if (item_state_sp.fillAmount >= 1)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 5)
            {
                for (int i = 0; i < item_infos.Length; i++)
                {
                    item_infos[i].UpdateAnim();
                }


                bool finish = true;

                for (int i = 0; i < item_infos.Length; i++)
                {
                    if (item_infos[i].anim_index != 999)
                    {
                        finish = false;
                    }
                }

                if (finish)
                {
                    anim_index++;
                }
            }
            else if (anim_index == 6)
            {
                // anim_index ends at 7, which no type 1 branch handles, so the sequence stops with
                // the exit button shown.
                anim_index++;
                m_exitobj.SetActive(true);
            }

        }
    }

    public void hide()
    {
        this.transform.gameObject.SetActive(false);

        // OnDestroy then clears the static instance.
        Destroy(this.gameObject);
    }
    public void showCountDown()
    {
        // Shows the main UI again at its common position, restores the hidden UI and player
        // control, and sets toCityCountDown.
        G_PanelRoot.instance.uiRoot.localPosition = Const.COMMON_SHOW_POSITION;
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(true);
        C_RebornQueRen.SetHideInAccount(false);
        G_GameDataCentre.showUI();
        Const.setGameActorControl(true);
        G_GameDataCentre.toCityCountDown = true;

		
		// In a LongXue level where longxue_hitted_num is still 0, it becomes 9999.
		if(G_GameDataCentre.currentLevelID >= Const.LongXue_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1] && G_GameDataCentre.longxue_hitted_num == 0)
		{
			G_GameDataCentre.longxue_hitted_num = 9999;
		}

        // For levels from KuangDong_ID[0] to LongXue_ID[1], the player's client counters are sent
        // before the screen closes.
        if(G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID  <= Const.LongXue_ID[1])
        {
            BattleZoneManager.getInstants().sendPlayerClientInfoCount(Z_Player_Manager.getInstants().getU_id());
        }

        // Called last, since it destroys this screen.
        hide();
    }

    public void onCancelBtnClick()
    {
        showCountDown();
    }
}
