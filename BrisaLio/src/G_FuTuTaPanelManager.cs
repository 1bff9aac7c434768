/*
 * Drives the hall menu for three tiered challenge entries. Each entry unlocks by player level, its
 * token count is shown, and choosing one fills an info view with its description, the token cost
 * for the chosen difficulty and the remaining daily attempts. Opening is a two-step path: show
 * turns off actor control and opens a waiting dialog, and showHandler builds the list and moves
 * the panel into view. hide reverses both steps and destroys the single lazily created instance.
 * Views switch by playing Animator states. The challenge button either loads the level, with type
 * and difficulty stored in G_GameDataCentre, or offers to buy more attempts, and rank pages come
 * back through acceptServerPaiHangResponse.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class G_FuTuTaPanelManager : MonoBehaviour {
    private static G_FuTuTaPanelManager instance;

    /// <summary>
    /// The panel shows at z -150 and is hidden by parking it 100000 units up.
    /// </summary>
    private static Vector3 showPos = new Vector3(0,0,-150);
    private static UnityEngine.Vector3 hidePos = new Vector3(0,100000,-150);
    private float posZ;
    private float posY = 5f;
    private float firstPosX = -156f;
    private float xIncrement = 66f;

    private float finishPosX = 122f;

    private string textZhuQue = "icon_zhuQue";
    private string textXuanWu = "icon_xuanWu";
    private string textBaiHu = "icon_baihu";

    /// <summary>
    /// The show*Panel methods set this base code to 10, 20 or 30. Adding difficulty gives the code
    /// stored for the fight, for example 20 + 2 = 22.
    /// </summary>
    private int fututaType;
    private int levelID;
    /// <summary>
    /// Holds 1 or 2 and starts at 1, matching the first-difficulty button drawn as selected.
    /// </summary>
    private int difficulty = 1;

    /// <summary>
    /// Filled by refreshLingPaiInfo and used only for the consumed item's name.
    /// </summary>
    private Z_Item_data lingjingData;

    private List<G_ItemAwardManager> awardItemList = new List<G_ItemAwardManager>();

    public Animator changeAnim;
    public UILabel icon_panel_title_label;
    public UISprite icon_panel_title_prefix;

    public Transform awardPanel;
    public UIDraggablePanel awardDragPanel;
    public GameObject awardItemPrefab;

    public UILabel describeInfo;
    public UILabel historyHighInfo;
    public UILabel lingpaiNumLabel;
    public UILabel challengeNumLabel;

    public G_FututaPaiHangManager paiHangManager;
    public G_FuTuTaDiffBtnHandler putongDifficultyBtn;
    public G_FuTuTaDiffBtnHandler kunnanDifficultyBtn;

    public UILabel labelZhuQueLingPaiNum;
    public UISprite bgZhuQue;
    public GameObject btnZhuQue;
    public GameObject bgBtnZhuQue;

    public UILabel labelXuanWuLingPaiNum;
    public UISprite bgXuanWu;
    public GameObject btnXuanWu;
    public GameObject bgBtnXuanwu;

    public UILabel labelBaiHuLingPaiNum;
    public UISprite bgBaiHu;
    public GameObject btnBaiHu;
    public GameObject bgBtnBaiHu;

    public UIScrollBar scroll_bar;
    public UISlider slider;
    private G_LevelInformation levelInfo;

    private G_FuTuTaBaseData fututaBaseData;

    /// <summary>
    /// Parents the panel under the hall's main background only when that manager exists; otherwise
    /// the panel stays at the scene root.
    /// </summary>
    public static G_FuTuTaPanelManager getInstance(){
        if(null == instance){
            GameObject indecatorObj = (GameObject)Instantiate(Resources.Load("Prefabs/UI/FuTuTa/fututaPanel"));
            if(Z_Hall_MonoManager.Instance!=null)
            {
                indecatorObj.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
            }
            indecatorObj.transform.localScale = Vector3.one;
            indecatorObj.transform.localPosition = hidePos;

            instance = indecatorObj.GetComponent<G_FuTuTaPanelManager>();
        }

        return instance;
    }

    public static bool isExist(){
        return instance != null;
    }

    void OnDestroy(){
        if(this ==instance){
            instance=null;
        }
    }

    void Update(){
		// Keeps actor control off every frame while the panel exists, and hide turns it back on.
		// Because of this, show returns early while the panel is open.
		if(Const.GameActorControl){
		    Const.setGameActorControl(false);
		}
        // Copies the scroll bar value into the slider only when the two differ; OnSliderChange
        // copies it the other way.
        if(slider.sliderValue!=scroll_bar.scrollValue)
        {
            slider.sliderValue = scroll_bar.scrollValue;
        }
    }
		
    public void show(){
		// Returns early unless actor control is on. show only opens the waiting dialog, and the
		// panel comes into view when showHandler runs.
		if(!Const.GameActorControl)
			return;
		Const.setGameActorControl(false);
		C_CommMainbgManager.SetShow(0, false);
        C_WaiteControl.ShowDialog();		
    }
    public void showHandler(){
        // Registers hide in the hall's hide-action list; hide removes it again.
        Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        initListPanel();
        transform.localPosition = showPos;
        C_WaiteControl.HideDialog();
    }

    private void initListPanel(){
        int ownLevel = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
        // Entries unlock at actor levels 30, 40 and 50. Locked entries get a gray background and
        // lose their buttons.
        if(ownLevel>=30){//解锁
            bgZhuQue.color = Color.white;
            btnZhuQue.SetActive(true);
            bgBtnZhuQue.SetActive(true);
        }else{
            bgZhuQue.color = Color.gray;
            btnZhuQue.SetActive(false);
            bgBtnZhuQue.SetActive(false);
        }
        if(ownLevel>=40){//解锁
            bgXuanWu.color = Color.white;
            btnXuanWu.SetActive(true);
            bgBtnXuanwu.SetActive(true);
        }else{
            bgXuanWu.color = Color.gray;
            btnXuanWu.SetActive(false);
            bgBtnXuanwu.SetActive(false);
        }
        if(ownLevel>=50){//解锁
            bgBaiHu.color = Color.white;
            btnBaiHu.SetActive(true);
            bgBtnBaiHu.SetActive(true);
        }else{
            bgBaiHu.color = Color.gray;
            btnBaiHu.SetActive(false);
            bgBtnBaiHu.SetActive(false);
        }

        // All three counts query level 2800000 at difficulty 1, so they read the same consumed
        // item.
        initLintPaiInfo(labelZhuQueLingPaiNum,2800000,Z_Tools.ui_chars_get("zhuquelingpai"));
        initLintPaiInfo(labelXuanWuLingPaiNum,2800000,Z_Tools.ui_chars_get("xuanwulingpai"));
        initLintPaiInfo(labelBaiHuLingPaiNum,2800000,Z_Tools.ui_chars_get("baihulingpai"));
    }

    void initLintPaiInfo(UILabel label,int levelID,string prefixStr){
        C_Level_Status lst = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID,1);
        // The expend string is split on ';' and index 0 is parsed as the item ID; a non-numeric
        // value makes int.Parse throw.
        string[] expendItemInfo =lst.getExpendItem().Split(';');
        Z_Player_Manager pm = Z_Player_Manager.getInstants();
        int ownNum = pm.getPlayer_PackageInfo().getItemNum(int.Parse(expendItemInfo[0]),pm);
        string lingpaiNumInfoStr = prefixStr+"X";
        // A zero count is wrapped in NGUI color tags, so prefix + X[ff0000]0[-] renders the 0 in
        // red.
        if(ownNum==0){
            lingpaiNumInfoStr += "[ff0000]"+ownNum+"[-]";
        }else{
            lingpaiNumInfoStr += ownNum;
        }
        label.text = lingpaiNumInfoStr;
    }

    public void hide(){
        Z_Hall_MonoManager.Instance.ClearHideActionList(hide);   
        transform.localPosition = hidePos;
        // The static reference is cleared here as well as in OnDestroy, because Destroy only takes
        // effect at the end of the frame.
        instance = null;
        Destroy(gameObject);
		// Restores the actor control that show turned off.
		Const.setGameActorControl(true);
		C_CommMainbgManager.SetHide();
    }

    /// <summary>
    /// 可以选择1:普通, 2:困难
    /// </summary>
    public void changeDifficulty(int diff){
        // The button looks follow the old value. Leaving 1 grays the first button and brightens
        // the second, and leaving any other value does the reverse. Passing the current value does
        // nothing.
        if(difficulty!=diff){
            if(difficulty == 1){
                putongDifficultyBtn.showOpen();
                kunnanDifficultyBtn.showSelect();
            }else{
                putongDifficultyBtn.showSelect();
                kunnanDifficultyBtn.showOpen();
            }
            difficulty = diff;
            // The token cost depends on difficulty, so the token line is rebuilt.
            refreshLingPaiInfo();
        }
    }

    public void refreshChallengeNumInfo(){
        fututaBaseData = G_FuTuTaBaseData.getInstants();
        int num = fututaBaseData.getChallengeNumForDay();
        int maxBuyNum = fututaBaseData.getBuyChallengeNumForDay();
        string numInfoStr = string.Empty;
        // The remaining count turns red below ClientConst's minimum. The total is the daily
        // maximum plus bought attempts, so 0 left, a maximum of 5 and 2 bought gives
        // [ff0000]0[-]/7.
        if( num < ClientConst.getInstants().getActivityMinSpendValue()){
            numInfoStr = "[ff0000]"+num+"[-]/"+(ClientConst.getInstants().getChallengeNumMaxValue()+maxBuyNum);
        }else{
            numInfoStr = num+"/"+(ClientConst.getInstants().getChallengeNumMaxValue()+maxBuyNum);
        }
        challengeNumLabel.text = Z_Tools.ui_chars_get("jinrishengyutiaozhancishu")+numInfoStr;
    }

    void refreshLingPaiInfo(){
        // Relies on levelID set by a show*Panel call. In the split expend string, index 0 is the
        // item ID and index 1 the required count.
        C_Level_Status lst = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID,difficulty);
        string[] expendItemInfo =lst.getExpendItem().Split(';');
        lingjingData = Z_Item_data_Control.getInstants().getItemDataByID(int.Parse(expendItemInfo[0]));
        int needNum = int.Parse(expendItemInfo[1]);
        Z_Player_Manager pm = Z_Player_Manager.getInstants();
        int ownNum = pm.getPlayer_PackageInfo().getItemNum(int.Parse(expendItemInfo[0]),pm);
        string lingpaiNumInfoStr = string.Empty;
        // Shown as needed/owned, with needed in red when owned is short; need 2 and own 1 gives
        // [ff0000]2[-]/1.
        if(ownNum < needNum){
            lingpaiNumInfoStr = "[ff0000]"+needNum+"[-]/"+ownNum;
        }else{
            lingpaiNumInfoStr = needNum+"/"+ownNum;
        }
        // The localized template has XX replaced by the item name in green, followed by the
        // counts.
        lingpaiNumLabel.text = Z_Tools.ui_chars_get("xiaohaolingpaishuliang").Replace("XX","[00ff00]"+lingjingData.getName(false)+"[-]")+lingpaiNumInfoStr;
    }

    void refreshFututaInfo(){
        // Resets the buttons and the difficulty field to the first difficulty, so the shown
        // selection matches the one used when challenging.
        putongDifficultyBtn.showSelect();
        kunnanDifficultyBtn.showOpen();
        difficulty = 1;
        refreshLingPaiInfo();
        // The levelInfo loaded here is what onChallengeBtnClick later uses to load the level.
        levelInfo = G_LevelInformationControl.getInstance().getLevelInformationForID(levelID);
        describeInfo.text = ("    "+levelInfo.getLevelDescription());
        refreshChallengeNumInfo();
    }

    public void onCancelBtnClick(){
        hide();
    }

    public void showZhuQuePanel(){
        // All three entries share level 2800000; only the title, icon and fututaType differ.
        levelID = 2800000;
        icon_panel_title_label.text = Z_Tools.ui_chars_get("titlewzzhuqueta");
        icon_panel_title_prefix.spriteName = textZhuQue;
        fututaType = 10;
        refreshFututaInfo();
        changeAnim.Play("fututaShowInfoPanel");
    }

    public void showXuanWuPanel(){
        levelID = 2800000;
        icon_panel_title_label.text = Z_Tools.ui_chars_get("titlewzxuanwuta");
        icon_panel_title_prefix.spriteName = textXuanWu;
        fututaType = 20;
        refreshFututaInfo();
        changeAnim.Play("fututaShowInfoPanel");
    }

    public void showBaiHuPanel(){
        levelID = 2800000;
        icon_panel_title_label.text = Z_Tools.ui_chars_get("titlewzbaihuta");
        icon_panel_title_prefix.spriteName = textBaiHu;
        fututaType = 30;
        refreshFututaInfo();
        changeAnim.Play("fututaShowInfoPanel");
    }

    public void showListPanel(){
        changeAnim.Play("fututaShowListPanel");
    }

    public void onChallengeBtnClick(){
        fututaBaseData = G_FuTuTaBaseData.getInstants();
        int num = fututaBaseData.getChallengeNumForDay();
        int maxBuyNum = fututaBaseData.getBuyChallengeNumForDay();
        // num is today's remaining attempts, and any positive count starts the fight.
        if(num>0){
            G_GameDataCentre.isFututa = true;
            G_GameDataCentre.currentDifficulty = difficulty;
            // Stores the combined code, for example 10 + 1 = 11 for the first entry at the first
            // difficulty.
            G_GameDataCentre.currentFututaType = fututaType + difficulty;
			
            G_SceneManager.loadLevel(levelInfo.getLevelID(),levelInfo.getStartDistrictID(),0);
        }else{
            // When today's purchases have reached the limit, only a notice is shown. Otherwise
            // confirming the dialog opens the buy dialog.
            if(maxBuyNum==Const.getChallengeNumBuyLimitCount()){
                C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("jinritiaozhancishuhegoumaicishudouyiyongwanqingmingrizailai"),okHandler);
            }else{
                C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("tiaozhancishuyidaoshangxianshifougoumai"),onAddChallengeNumBtnClick);
            }
        }
    }

    /// <summary>
    /// Does nothing; it is the callback for the notice that attempts and purchases are used up.
    /// </summary>
    private void okHandler(){
        
    }

    public void onShowAwardInfoBtnClick(){
        changeAnim.Play("fututaShowAward");
    }

    public void onShowBaseInfoBtnClick(){
        changeAnim.Play("fututaAwardToBaseInfo");
    }

    public void onShowRanklistBtnClick(){
        // The ranklist always starts at the first-difficulty code fututaType + 1 and page 1. The
        // reply arrives in acceptServerPaiHangResponse, which closes the waiting dialog.
        paiHangManager.changeFututa(fututaType,1);
        C_WaiteControl.ShowDialog();
        NetworkManager.getInstants().getFututaRankForPageNum(fututaType + 1,1);
    }

    public void onAddChallengeNumBtnClick(){
        G_BuyChallengeNumManager.getInstance().show();
    }

    public void onDifficultyBtn1Click(){
        changeDifficulty(1);
    }

    public void onDifficultyBtn2Click(){
        changeDifficulty(2);
    }

    public void clickCancelPaiHang(){
        paiHangManager.hide();
        changeAnim.Play("fututaPaiHangToBaseInfo");
    }

    public void showPaiHangUI(){
        paiHangManager.show();
    }

    public void OnSliderChange(){
        scroll_bar.scrollValue = slider.sliderValue;
    }

    #region 服务器响应
    /// <summary>
    /// 接受服务器返回的数据,刷新画面
    /// </summary>
    public void acceptServerPaiHangResponse(ISFSObject data){
        FututaRank myData = null;
        int pageNum = data.GetInt("responsePage");
        int sumPage = data.GetInt("sumPage");
        // ownData is optional; when it is absent, myData stays null and is passed on as null.
        if(data.ContainsKey("ownData")){
            myData = new FututaRank();
            myData.getData(data.GetSFSArray("ownData"),0);
        }
        List<FututaRank> ranks = FututaRank.getDataList(data.GetSFSArray("responseData"),0);
        paiHangManager.updateMyData(myData,sumPage);
        paiHangManager.updateRankDataForPageNum(pageNum, ranks);
        // needPlayAnim is cleared after the first reply, so later page replies update the list
        // without replaying the open animation. The drag panel is hidden before that animation
        // plays.
        if(paiHangManager.needPlayAnim){
            paiHangManager.needPlayAnim = false;
            paiHangManager.dragPanel.gameObject.SetActive(false);
            changeAnim.Play("fututaShowPaiHang");
        }
        // Closes the waiting dialog opened by onShowRanklistBtnClick.
        C_WaiteControl.HideDialog();
    }

    #endregion
}
