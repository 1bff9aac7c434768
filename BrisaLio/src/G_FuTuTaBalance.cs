/*
 * Presents the end-of-run summary for a 20-tier challenge. show hides the normal UI, fills in
 * time, reached tier, experience and five reward slots, builds one row per tier and starts a timed
 * reveal. showAnim reschedules itself through Invoke every half second. Each step marks one row
 * finished, scrolls the list as it climbs and unlocks a reward slot at every fifth cleared tier,
 * until it reaches the failed row or the top. While that runs, the cancel button is ignored.
 * Afterwards showCountDown restores the main UI and actor control, and hide destroys the lazily
 * created single instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_FuTuTaBalance : MonoBehaviour {
    private static G_FuTuTaBalance instance;

    /// <summary>
    /// hidePos parks the panel 100000 units up, out of view, and showPos brings it back at the same
    /// depth.
    /// </summary>
    private static Vector3 showPos = new Vector3(0,0,-500);
    private static Vector3 hidePos = new Vector3(0,100000,-500);

    //tier列表数据
    private float posZ = -5f;
    private float PosX;
    private float firstPosY;
    /// <summary>
    /// yIncrement is the row spacing and also the scroll distance per step. lastIncrement is the
    /// shorter final scroll when the top is reached.
    /// </summary>
    private float yIncrement = 45f;
    private float lastIncrement = 30f;

    public UILabel finishTimeLabel;
    public UILabel finishTierLabel;
    public UILabel finishExpLabel;

    public G_FuTuTaAwardManager award1;
    public G_FuTuTaAwardManager award2;
    public G_FuTuTaAwardManager award3;
    public G_FuTuTaAwardManager award4;
    public G_FuTuTaAwardManager finishAward;

    public Transform tierListPanel;

    public GameObject tierItemPrefab;

    public GameObject balanceBody;
    public GameObject iconTaDing;

    private int totalTier = 20;//总共有多少层
    /// <summary>
    /// show sets this to totalTier - maxtierBase, which is 18 with the shown values. At that step
    /// scrolling ends and the top icon appears.
    /// </summary>
    private int maxTierBaseIndex;//通关所在层

    private int finishTier;//中断的层数

    private List<G_tierItemState> tierList = new List<G_tierItemState>();

    private int currentTier;//记录当前出现在第几层
    
    /// <summary>
    /// Scrolling starts only once currentTier passes 5, so the first six rows appear without the
    /// list moving.
    /// </summary>
    private int minTierIndex = 5;
    private int maxtierBase = 2;//中断的层数基准
    private float animDuration = 0.5f;
    private bool isShowAnim ;

    /// <summary>
    /// On the first call this builds the panel from its prefab, parents it beside the main UI root
    /// and keeps it parked at hidePos until show.
    /// </summary>
    public static G_FuTuTaBalance getInstance(){
        if(null == instance){
            GameObject indecatorObj = (GameObject)Instantiate(Resources.Load("Prefabs/UI/FuTuTa/fututaBalancePanel"));
            indecatorObj.transform.parent = G_PanelRoot.instance.uiRoot.parent;
            
            indecatorObj.transform.localScale = Vector3.one;
            indecatorObj.transform.localPosition = hidePos;

            instance = indecatorObj.GetComponent<G_FuTuTaBalance>();
        }

        return instance;
    }

    public static bool isExist(){
        return instance != null;
    }

    void OnDestroy(){
        // Clears the static reference only when this object is the registered instance.
        if(this ==instance){
            instance=null;
        }
    }

    /// <summary>
    /// itemList must hold at least five items, and numTable must hold a boxed int under each item's
    /// GetHashCode(), or the lookup cast throws. Indexes 0-3 fill the every-fifth-tier slots and
    /// index 4 fills finishAward.
    /// </summary>
    public void show(int finishTime,int finishTier,int finishExp,List<itemObject> itemList,Hashtable numTable){ 
		// Turns off actor control and hides the normal UI before the summary appears;
		// showCountDown turns both back on.
		Const.setGameActorControl(false);
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(false);
        G_GameDataCentre.hideUI();
        
        G_LevelManager.instance.fightEndHandler(true);

        this.finishTier = finishTier;
        // For example, finishTime 125 splits into 2 minutes and 5 seconds.
        int finishTimeMin = finishTime/60;
        int finishTimeSec = finishTime%60;
        finishTimeLabel.text = finishTimeMin+Z_Tools.ui_chars_get("fen")+finishTimeSec+Z_Tools.ui_chars_get("miao");
        finishTierLabel.text = finishTier+Z_Tools.ui_chars_get("ceng");
        finishExpLabel.text = finishExp+string.Empty;

        award1.refresh(itemList[0],(int)numTable[itemList[0].GetHashCode()]);
        award2.refresh(itemList[1],(int)numTable[itemList[1].GetHashCode()]);
        award3.refresh(itemList[2],(int)numTable[itemList[2].GetHashCode()]);
        award4.refresh(itemList[3],(int)numTable[itemList[3].GetHashCode()]);
        finishAward.refresh(itemList[4],(int)numTable[itemList[4].GetHashCode()]);

        //生成各层的列表
        for(int i=0;i<totalTier;i++){
            GameObject tierItemObj = (GameObject)Instantiate(tierItemPrefab);
            tierItemObj.transform.parent = tierListPanel;
            tierItemObj.transform.localScale = Vector3.one;
            // Row i, labelled i+1, sits i*45 above the first row, so higher tiers appear higher in
            // the list.
            tierItemObj.transform.localPosition = new Vector3(PosX,firstPosY+i*yIncrement,posZ);
            G_tierItemState itemState = tierItemObj.GetComponent<G_tierItemState>();
            itemState.init(i+1);
            tierList.Add(itemState);
        }

        // isShowAnim stays true until showAnim ends the sequence, and onCancelBtnClick checks it.
        isShowAnim = true;
        transform.localPosition = showPos; 
        maxTierBaseIndex = totalTier - maxtierBase;
        //开始动画
        currentTier = 0;
        // Each showAnim step schedules the next one after animDuration, so the reveal advances one
        // tier every 0.5 seconds.
        Invoke("showAnim",animDuration);
    }

    void showAnim(){
        // From step 6 to step 17 the list shifts down one row spacing per step to keep the newest
        // row in view. At step 18 it shifts 30 and the top icon appears, and later steps do not
        // scroll.
        if(currentTier >minTierIndex){
            if(currentTier<maxTierBaseIndex){
                Vector3 tierListPanelPos = tierListPanel.transform.localPosition;
                tierListPanel.transform.localPosition = new Vector3(tierListPanelPos.x,tierListPanelPos.y - yIncrement,tierListPanelPos.z);
            }else if(currentTier == maxTierBaseIndex){
                Vector3 tierListPanelPos = tierListPanel.transform.localPosition;
                iconTaDing.SetActive(true);
                tierListPanel.transform.localPosition = new Vector3(tierListPanelPos.x,tierListPanelPos.y - lastIncrement,tierListPanelPos.z);
            }
        }

        if(currentTier<finishTier){
            // Every fifth cleared tier unlocks one slot. currentTier 4 (tier 5) opens award1, 9
            // opens award2, 14 opens award3, and 19 (tier 20) opens both award4 and finishAward.
            if((currentTier+1)%5==0){
                int awardCount = (currentTier+1)/5;
                switch(awardCount){
                    case 1:
                        award1.getHandler();
                        break;
                    case 2:
                        award2.getHandler();
                        break;
                    case 3:
                        award3.getHandler();
                        break;
                    case 4:
                        award4.getHandler();
                        finishAward.getHandler();
                        break;
                }
            }
        }
        //首先处理比完成的少1的数据
        if(currentTier<finishTier){
            tierList[currentTier].changeToFinish();
        }else if(currentTier == finishTier && finishTier != totalTier){
            tierList[currentTier].changeToFailed();
        }else 
        {
            isShowAnim = false;
        }
        if(isShowAnim){
            currentTier++;
            Invoke("showAnim",animDuration);
        }
    }

    public void hide(){
        // Destroying the object also clears instance through OnDestroy, so the next getInstance
        // builds a fresh panel.
        transform.localPosition = hidePos;
        transform.gameObject.SetActive(false);
        Destroy(gameObject);
    }
	
	public void showCountDown()
	{
        // This undoes what show turned off, but it only hides balanceBody, so this object and its
        // instance stay alive.
        G_PanelRoot.instance.uiRoot.localPosition = Const.COMMON_SHOW_POSITION;
        G_PanelRoot.instance.uiRoot.gameObject.SetActive(true);
        G_GameDataCentre.showUI();
     
		Const.setGameActorControl(true);
        balanceBody.transform.localPosition=hidePos;
        balanceBody.SetActive(false);
        G_GameDataCentre.toCityCountDown = true;
        //新手引导
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "cantui");

        //标记复图塔战斗结束
        G_GameDataCentre.isFututaEnd = true;
	}
	
	public void onCancelBtnClick(){
		// The click is ignored until the reveal sequence has finished.
		if(isShowAnim)
			return;
		showCountDown();
	}

    private void onBackBtnClick(){
        // Destroys the panel before leaving the fight scene.
        hide();
        G_SceneManager.leaveFight(false);
    }
}
