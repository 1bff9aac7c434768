/*
 * Pop-up that plays a short progress animation and then reveals the produced item. ShowDoing finds
 * or creates a single "Doing" instance under the prompt root and calls show, which resets the bar,
 * loads the item into only_item with its button and collider off, and sets anim_index to 1. Update
 * fills the bar over about one second, then spends one frame in step 2 enabling clicks, swapping
 * in end_str and turning on the end effect, and stops at 3. Clicking the item runs hide.
 */
using UnityEngine;

/// <summary>
/// 锻造正在做某事的提示框
/// </summary>
public class Z_DuanZao_Doing : MonoBehaviour
{
    //锻造出来的物品
    public Z_OnlyItem only_item;
    //物品碰撞器
    public BoxCollider only_item_box;
    //标签
    public UILabel title_label;
    //进度条
    public UISprite jindu_sp;
    //结束特效
    public GameObject end_eff_go;
    //点击物品信息
    public UIButtonMessage button_message;

    //动画索引
    private int anim_index = 0;
    //进度加值
    private float fill_a = 0;
    //结束后显示的文字
    private string end_str = string.Empty;
    void Start()
    {
    }

    /// <summary>
    /// 显示弹出框
    /// </summary>
    /// <param name="title_str">标题文字</param>
    /// <param name="end_str">结束文字</param>
    /// <param name="io">锻造出来的物品</param>
    public void show(string title_str , string end_str , itemObject io)
    {
        // Restarts the animation from step 1 even if the pop-up was already showing.
        anim_index = 1;
        this.end_str = end_str;
        jindu_sp.fillAmount = 0;
        fill_a = 0;

        //按照物品初始化
        only_item.isShowNum = false;
        only_item.isNeedName = false;
        only_item.Init(io, 0, false);
        // Clicking the item closes the pop-up, but the button and collider stay off until the bar
        // has finished.
        only_item.click_action = hide;
        title_label.text = title_str;
        button_message.enabled = false;
        only_item_box.enabled = false;
        // The end effect is optional; a missing reference is skipped here and in Update.
        if (end_eff_go)
        {
            end_eff_go.SetActive(false);
        }
        gameObject.SetActive(true);
		
		G_MusicManager.playEffectMusic("sys103", true, false, 0, 0);
    }

    //隐藏弹出框
    public void hide()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        //动画流程
        //第一步：进度条0-1，s
        if(anim_index == 1)
        {
            // The bar gains deltaTime each frame, so it fills in about one second, and fill_a can
            // pass 1 on the last frame.
            fill_a += Time.deltaTime;
            jindu_sp.fillAmount = fill_a;

            if(fill_a >= 1)
            {
                anim_index = 2;
            }
        }

        //第二部：显示物品信息
        else if(anim_index == 2)
        {
            button_message.enabled = true;
            only_item_box.enabled = true;
            title_label.text = end_str;
            if (end_eff_go)
            {
                end_eff_go.SetActive(true);
            }

            // Step 3 matches no branch, so the work of step 2 happens once per show.
            anim_index = 3;
        }
    }

    /// <summary>
    /// 显示正在进行锻造提示
    /// </summary>
    /// <param name="title_str">标题文字</param>
    /// <param name="end_str">结束显示文字</param>
    /// <param name="io">锻造出来的物品</param>
    public static void ShowDoing( string title_str , string end_str , itemObject io)
    {
        Transform prompt_root = G_PanelRoot.instance.promptRoot;
        // Reuses the existing child named "Doing", so repeated calls share one pop-up and only the
        // first call loads and instantiates the prefab.
        Transform tip_tran = G_PanelRoot.instance.promptRoot.FindChild("Doing");

        //如果还没有这样东西，就创建一局new 
        if (tip_tran == null)
        {
            GameObject tip_go = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/Doing")) as GameObject;
            tip_tran = tip_go.transform;
            tip_tran.name = "Doing";
            tip_tran.parent = prompt_root;
            tip_tran.localScale = Vector3.one;
            tip_tran.localPosition = new Vector3(0, 0, -1500);
        }

        Z_DuanZao_Doing tip = tip_tran.GetComponent<Z_DuanZao_Doing>();
        tip.show(title_str,end_str,io);
    }
}
