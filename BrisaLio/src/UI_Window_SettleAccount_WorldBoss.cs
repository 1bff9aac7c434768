/*
 * Shows the world-boss result window. Instance loads the window prefab on first use, and the
 * spawned copy registers itself in Awake. UpdateResult fills the labels, rank list and reward
 * grids from Data_WorldBossResult, then locks the game the same way showSettleAccountsAnim does.
 * It also schedules the settlement manager's showMainMenuPanel after 10 s, which BTN_SKIP can run
 * at once. Show and Hide move the window on and off screen.
 */
using UnityEngine;
using WorldBoss;

public class UI_Window_SettleAccount_WorldBoss : MonoBehaviour
{
    [SerializeField]
    private SettleAccountsManager_WorldBoss settleAnim;
    [SerializeField]
    private UI_Fight_WorldBoss_RankList ranklist;
    ///////////////////////////////////////////////////////
    private static UI_Window_SettleAccount_WorldBoss instance;

    public static UI_Window_SettleAccount_WorldBoss Instance
    {
        get
        {
            // Instantiating the prefab runs its Awake, which assigns instance. The getter still
            // returns null if the prefab has no active copy of this component.
            if (instance == null)
            {
                GameObject go = Instantiate(Resources.Load("Prefabs/UI/SettleAccounts/Window_SettleAccounts_WorldBoss")) as GameObject;
            }
            return instance;
        }
    }
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        float ratio = (float)Screen.width / (float)Screen.height;
        // Narrow screens are scaled to 0.75. For example, 1024x768 gives 1.33 and is scaled, while
        // 1920x1080 gives 1.78 and is not.
        if (ratio < 1.4)
        {
            transform.localScale = new Vector3(0.75f, 0.75f, 1);
        }
    }
    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }


    public UILabel label_title;
    public UILabel label_rank;
    public UILabel label_dam;
    public UILabel label_gold;
    public UILabel label_exp;
    public UILabel label_challengeTime;
    public UILabel label_totalPlayer;
    [SerializeField]
    private UI_Control_SettleAccount_WorldBoss_RewardItems rewardItems_rank;
    [SerializeField]
    private UI_Control_SettleAccount_WorldBoss_RewardItems rewardItems_lastAtk;

    [SerializeField]
    private UILabel label_lastAtkName;

    public GameObject successIcon_go;
    public GameObject failIcon_go;
    public GameObject lastAtk_go;
    public void UpdateResult(Data_WorldBossResult data, Sfs2X.Entities.Data.ISFSObject ranklistSO)
    {
        // Reparented beside the UI root, which is hidden further down, and placed at z -600.
        transform.parent = G_PanelRoot.instance.uiRoot.parent;
        transform.localPosition = new Vector3(0, 0, -600);

        SettleAccountsManager_WorldBoss a = GetComponent<SettleAccountsManager_WorldBoss>();
        //title
        label_title.text = data.isBossDead ? "挑战成功" : "挑战失败";
        // 名次;
        label_rank.text = "第[r]名".Replace("[r]", data.rank.ToString());
        // 伤害数值;
        label_dam.text = data.dam.ToString();
        // base 奖励;
        label_gold.text = data.gold_reward_base.ToString();
        label_exp.text = data.exp_reward_base.ToString();
        // 挑战时间
        label_challengeTime.text = "  挑战时间：[ffffff][t][-]".Replace("[t]", data.challengeTime);
        // 总参与人数
        label_totalPlayer.text = "  参与人数：[ffffff][p]人[-]".Replace("[p]", data.totalPlayer.ToString());

        // 最後一擊
        lastAtk_go.SetActive(!string.IsNullOrEmpty(data.lastAtkName));
        // The [p] placeholder takes the last attacker's name. The panel holding it was shown just
        // above only for a non-empty name.
        label_lastAtkName.text = "  [ff00ed]最后一击：[p][-]".Replace("[p]", data.lastAtkName);


        //成功 失败图标
        successIcon_go.SetActive(data.isBossDead);
        failIcon_go.SetActive(!data.isBossDead);
        // ranklist 排名
        Data_damangeInWorldBossRankItem[] items = UI_Fight_WorldBoss_RankList.GetRankItemDataFrom(ranklistSO);
        // GetRankItemDataFrom turns the raw SmartFox object into rank rows, and the player's rank
        // is passed in with them.
        ranklist.UpdateUI(items, data.rank);
        // rankreward
        rewardItems_rank.UpdateUI(data.rewardItem_Array);
		// The last-attack reward grid is activated only when its array is non-null and non-empty.
		if(data.lastAtkReward!=null && data.lastAtkReward.Length>0)
		{
			rewardItems_lastAtk.gameObject.SetActive(true);
			rewardItems_lastAtk.UpdateUI(data.lastAtkReward);
		}

        // Same lockdown as showSettleAccountsAnim: player and AI control off, battle UI hidden.
        Const.setGameActorControl(false);
        Const.SetAiControl(false);
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(false);
        C_RebornQueRen.SetHideInAccount(true);
        G_GameDataCentre.hideUI();
        // After 10 s, Invoke reaches the private showMainMenuPanel by name unless BTN_SKIP cancels
        // it first. The back button is lit at once.
        settleAnim.Invoke("showMainMenuPanel", 10);
        settleAnim.backBtn.color = settleAnim.BtnShowColor;
    }

    public void Show()
    {
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
    }
    public void Hide()
    {
        // Hidden by moving 10000 units away rather than deactivating. The z value is kept so that
        // Show can restore the window.
        transform.localPosition = new Vector3(10000, 10000, transform.localPosition.z);
    }

    public void BTN_SKIP()
    {
        // Cancels the pending 10 s call first so that showMainMenuPanel does not run twice;
        // SendMessage reaches the private method.
        settleAnim.CancelInvoke("showMainMenuPanel");
        settleAnim.SendMessage("showMainMenuPanel");
    }
}
/// <summary>
/// Settlement values for one world-boss fight, filled by the caller and read by UpdateResult.
/// </summary>
public class Data_WorldBossResult
{
    public bool isBossDead;/***是否杀死Boss*/
    public int rank;/*排名*/
    public long dam;/*伤害值*/
    public string challengeTime;
    public int gold_reward_base;
    public int exp_reward_base;
    public int[] chestID_array;
    public RewardItem[] rewardItem_Array;
	public RewardItem[] lastAtkReward;
    public int totalPlayer;
    public string lastAtkName;

    public class RewardItem
    {
        public int id;
        public int num;
    }
}
