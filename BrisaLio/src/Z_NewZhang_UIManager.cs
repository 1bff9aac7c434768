/*
 * Chapter preview panel. ShowNewZhang finds or creates the panel under the prompt root and calls
 * show, which fills the unlock text, description, chapter icon and name from ZhangjieYugaoData,
 * then builds one icon per monster id. The first monster becomes the preview model:
 * SetMonsterPrefab instantiates it, and the SetBoss coroutine wires its HeadCamera adjuster to
 * monster3dIconTr over three frames. Clicking an icon swaps the model, and clicking the panel
 * calls hide, which destroys both the model and the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 新章节；UI脚本
/// </summary>
public class Z_NewZhang_UIManager : MonoBehaviour {

    public UILabel level_unlock_label;
    public UILabel des_label;
    public UISprite zhang_icon_sp;
    public UISprite zhang_name_sp;
    public Transform MonsterIcon_p_tran;

    /// <summary>
    /// The single instantiated preview model; it is replaced whenever a different monster id is
    /// selected.
    /// </summary>
    GameObject monster_go;
    public Transform monster3dIconTr;
    Monster_Info_Data monsteInfoData;
    Camera_Adjuster_AccordingTransform camAdjust_tr;
    BrisaLio.TrailerTool_AdjustCamera tt_CameraAdjust; //摄像机调整

    ZhangjieYugaoData zj_data;

    int boss_monster_id = 0;

    /// <summary>
    /// Id of the model currently held in monster_go. It starts at 0, so on the first call an id of
    /// 0 loads no model and SetMonsterPrefab returns after updating the highlights.
    /// </summary>
    int last_boss_monster_id = 0;

	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
        hide();
    }

    /// <summary>
    /// 显示提示
    /// </summary>
    public void show(int zhang_num)
    {
        zj_data = ZhangjieYugaoDataControl.getInstance().getDataByID(zhang_num);

        // Only the first two values are read. A kind other than 1 to 3 leaves level_unlock_label
        // with its previous text.
        int[] unlocks = Z_Tools.SplitStringToIntArray(zj_data.getUnlock());
        //解锁条件为1时为等级，为2时为任务，为3时为战斗力
        int c_value = unlocks[0];
        int u_value = unlocks[1];

        if (c_value == 1)
        {
            // For example, kind 1 with value 30 shows 30 followed by the localized jikaiqi text.
            level_unlock_label.text = u_value + Z_Tools.ui_chars_get("jikaiqi");
        }
        else if (c_value == 2)
        {
            string task_name = Z_Tools.getTaskName(u_value);
            level_unlock_label.text = Z_Tools.ui_chars_get("wanchengtaskkaiqi").Replace("XX", task_name);
        }
        else if (c_value == 3)
        {
            level_unlock_label.text = Z_Tools.ui_chars_get("zhandoulidadaoxxkaiqi").Replace("XX", u_value.ToString());
        }

        des_label.text = zj_data.getPreview();

        zhang_icon_sp.spriteName = "map_icon_" + zj_data.getChapter_map();

        // The chapter name's first element must parse as an integer (int.Parse throws otherwise);
        // for example, 3 selects map_name_3.
        string[] zhang_names = Z_Tools.SplitStringToArray(zj_data.getChapter_name());
        int zhangshunxu = int.Parse(zhang_names[0]);
        zhang_name_sp.spriteName = "map_name_" + zhangshunxu;

        UpdateMonsterIcon();
        this.transform.localPosition = new Vector3(0,0,this.transform.localPosition.z);
    }

    List<Z_NewZhang_MonsterIcon> monster_icon_list = new List<Z_NewZhang_MonsterIcon>();


    public void UpdateMonsterIcon()
    {
        // The list is rebuilt on every call, while existing child icons are reused by name rather
        // than destroyed.
        monster_icon_list.Clear();

        int[] monster_ids = Z_Tools.SplitStringToIntArray(zj_data.getMonster());

        //先隐藏
        for (int i = 0; i < MonsterIcon_p_tran.childCount; i++)
        {
            MonsterIcon_p_tran.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < monster_ids.Length; i++)
        {
            int monster_id = monster_ids[i];

            // Children are looked up as monster_icon_0, monster_icon_1 and so on. A missing one is
            // instantiated from UI/Base/Monster_icon and renamed below, so later calls find it.
            Transform icon_p_tran = MonsterIcon_p_tran.FindChild("monster_icon_" + i);
            if (icon_p_tran == null)
            {
                GameObject icon_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/Monster_icon")) as GameObject;
                icon_p_tran = icon_go.transform;
            }
            icon_p_tran.gameObject.SetActive(true);

            icon_p_tran.parent = MonsterIcon_p_tran;
            icon_p_tran.name = "monster_icon_" + i;
            icon_p_tran.localScale = Vector3.one;
            
            // Icons sit 93 units apart, and each one after the first is raised by 7; for example,
            // index 2 lands at (186, 7, 0).
            int k = 0;
            if (i != 0)
            {
                k = 7;
            }
            icon_p_tran.localPosition = new Vector3(93 * i, k, 0);

            Z_NewZhang_MonsterIcon icon = icon_p_tran.GetComponent<Z_NewZhang_MonsterIcon>();
            icon.Init(this, monster_id, i);

            monster_icon_list.Add(icon);



            // The first id becomes the default model. With no ids, boss_monster_id keeps its
            // previous value.
            if (i == 0)
            {
                boss_monster_id = monster_id;
            }
        }
        SetMonsterPrefab(boss_monster_id);
    }

    public void SetMonsterPrefab(int monster_id)
    {
        // The model is reloaded only when the id changes; selecting the current monster just
        // refreshes the highlight and restarts SetBoss.
        if (last_boss_monster_id != monster_id)
        {
            if (monster_go != null)
            {
                Destroy(monster_go);
            }
            last_boss_monster_id = monster_id;

            monsteInfoData = new Monster_Info_Data();
            monsteInfoData = Monster_Info_Data_control.getInstants().GetDataByID(monster_id);

            if (monsteInfoData == null)
            {
                Debug.LogError("没有加载到monsterinfodata,monster_id:" +monster_id);
                return;
            }

            // The enumerator is drained synchronously within this frame, and its final Current is
            // taken as the prefab.
            IEnumerator ir = null;

            //以组件形式加载生成目标敌人角色
            ir = G_CreateEnemyTools.getInstance().getEnemyPrefab(monsteInfoData);
            while (ir.MoveNext()) ;
            GameObject prefab = ir.Current as GameObject;

            if (null == prefab)
            {
                Debug.LogError("没有加载到需要的怪物prefab,monster_id:"+monster_id);
                return;
            }

            //实例化怪物角色
            monster_go = Instantiate(prefab) as GameObject;

            monster_go.transform.parent = this.transform;
            monster_go.transform.localPosition = new Vector3(0, 10000, 0);
        }

        // Highlights every icon whose id matches and darkens the rest.
        for (int i = 0; i < monster_icon_list.Count; i++)
        {
            Z_NewZhang_MonsterIcon icon = monster_icon_list[i];
            if (icon.monster_id == monster_id)
            {
                icon.Select(true);
            }
            else
            {
                icon.Select(false);
            }
        }


        if (monster_go == null)
        {
            return;
        }
        StartCoroutine(SetBoss());
    }



    /// <summary>
    /// Requires a HeadCamera child on the model that carries Camera_Adjuster_AccordingTransform.
    /// The adjuster's mainCam is set to the first UICamera object named tipCamera, its target to
    /// monster3dIconTr with a centre pivot, and its depth to 6.
    /// </summary>
    IEnumerator SetBoss()
    {
        if (monster_go == null)
        {
            yield break;
        }

        Transform headcamera_tr = monster_go.transform.FindChild("HeadCamera");

        if (headcamera_tr == null)
        {
            Debug.LogError("没有找到相机调整脚本");
            yield break;
        }

        camAdjust_tr = headcamera_tr.GetComponent<Camera_Adjuster_AccordingTransform>();
        tt_CameraAdjust = headcamera_tr.GetComponent<BrisaLio.TrailerTool_AdjustCamera>();
        if (camAdjust_tr == null)
        {
            Debug.LogError("没有找到必须的组建，在：" + monster_go.name);
        }
        if (tt_CameraAdjust == null)
        {
            Debug.LogError("没有相机调整位置的脚本,在：" + monster_go.name + "/headcamera");
        }

        UICamera[] cams = FindObjectsOfType<UICamera>() as UICamera[];
        for (int i = 0; i < cams.Length; i++)
        {
            if (cams[i].gameObject.name.Equals("tipCamera"))
            {
                camAdjust_tr.mainCam = cams[i].GetComponent<Camera>();
                break;
            }


        }

        BrisaLio.TrailerTool_AdjustCamera ttac = camAdjust_tr.GetComponent<BrisaLio.TrailerTool_AdjustCamera>();
        ttac.useFor = BrisaLio.Data_ForAdjustCameraOffset.Enum_UseFor.NextStagePreview;

        camAdjust_tr.targetTr = monster3dIconTr;
        camAdjust_tr.trPivot = Camera_Adjuster_AccordingTransform.TransformPivot.center;

        camAdjust_tr.SetDepth(6);


        // Animator setup, camera adjustment and camera activation each run after a separate
        // end-of-frame wait, in that order.
        yield return new WaitForEndOfFrame();
        SetAnim();
        yield return new WaitForEndOfFrame();
        AdjustCam();
        yield return new WaitForEndOfFrame();
        SetCamActiveTrue();
    }

    private void AdjustCam()
    {
        if (camAdjust_tr == null)
        {
            return;
        }

        camAdjust_tr.Adjust();
        camAdjust_tr.SetDepth(6);
        if (tt_CameraAdjust != null)
        {
            tt_CameraAdjust.SetIT();
        }
    }

    private void SetCamActiveTrue()
    {

        if (camAdjust_tr)
        {
            camAdjust_tr.gameObject.SetActive(true);
        }
    }

    private void SetAnim()
    {
        if (monsteInfoData != null)
        {
            // Looks up the controller by the monster's related animation key in the global
            // animation list; a null or non-controller entry leaves the model's animator
            // unchanged.
            RuntimeAnimatorController ac = G_GameDataCentre.animationAssetList[monsteInfoData.getRelated_animation()] as RuntimeAnimatorController;
            if (ac != null)
            {
                Animator at = monster_go.GetComponentInChildren<Animator>();
                if (at != null)
                {
                    at.runtimeAnimatorController = ac;
                }
            }


        }
    }
    /// <summary>
    /// 隐藏移动出去
    /// </summary>
    public void hide()
    {
        // Destroy takes effect at the end of the frame, so the panel is also moved off-screen at
        // once; unused assets are released afterwards.
        if (this.transform != null)
        {
            this.transform.localPosition = new Vector3(10000, 10000, this.transform.localPosition.z);
        }

        if (monster_go)
        {
            Destroy(monster_go);
        }

        Destroy(gameObject);
        Resources.UnloadUnusedAssets();
    }

    public static void ShowNewZhang(int zhang_num)
    {
        // An existing child named NewZhangPanel is reused; both branches below pick promptRoot as
        // the parent.
        Transform fgPrompt = G_PanelRoot.instance.promptRoot.FindChild("NewZhangPanel");
        Transform fgProptParent = null;
        if (null == fgProptParent)
        {
            if (BattleZoneManager.getInstants().state != BattleZoneManager.ENUM_BattleZone_state.youbian)
            {
                fgProptParent = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                fgProptParent = G_PanelRoot.instance.promptRoot;
            }
        }
        if (fgPrompt == null)
        {
            GameObject prefab = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/NewZhangPanel")) as GameObject;

            fgPrompt = prefab.transform;
            fgPrompt.name = "NewZhangPanel";

            fgPrompt.parent = fgProptParent;
            fgPrompt.localScale = Vector3.one;
            fgPrompt.localPosition = new Vector3(0, 0, -1500);
        }

        Z_NewZhang_UIManager fgPromptScipt = fgPrompt.GetComponent<Z_NewZhang_UIManager>();
        fgPromptScipt.show(zhang_num);
    }
}
