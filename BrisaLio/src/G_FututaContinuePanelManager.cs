/*
 * Offers to resume an interrupted tower run or give it up. getInstance builds the panel once from
 * a prefab under the prompt root and parks it off-screen; show stores the run data, starts the
 * cooldown and moves the panel into view. Update then calls refreshCDInfo about once a second
 * until the cooldown ends, and only then does onOkBtnClick copy the run's type, HP, MP and
 * district count into G_GameDataCentre and join the battle. Giving up or cancelling destroys the
 * panel and turns actor control back on, and giving up also reopens the tower selection panel.
 */
using UnityEngine;

/// <summary>
/// Offers to resume an interrupted tower run; the confirm button stays gray until the cooldown runs
/// out.
/// </summary>
public class G_FututaContinuePanelManager : MonoBehaviour {
    /// <summary>
    /// Once hide destroys the panel, Unity's null comparison treats this field as null, so the next
    /// getInstance call builds a fresh panel.
    /// </summary>
    private static G_FututaContinuePanelManager instance;

    private static Vector3 showPos = new Vector3(0,0,-200);
    /// <summary>
    /// A y of 100000 keeps the panel far off-screen until show moves it to showPos.
    /// </summary>
    private static UnityEngine.Vector3 hidePos = new Vector3(0,100000,-200);
    public UISprite okBtnBg;
    public UILabel okBtnLabel;

    /// <summary>
    /// Half-transparent gray, used for the background, the text and the outline while the cooldown
    /// runs.
    /// </summary>
    private Color32 cdColor = new Color32(128,128,128,128);//cd时间的按钮不可点击样式
    private Color32 normalLabelColor = new Color32(255,201,59,255);
    private Color32 normaoBgColor = new Color32(255,255,255,255);

    /// <summary>
    /// Holds the seconds gathered since the last refresh, not a frame count.
    /// </summary>
    private float currentFrame = 0f;
    private DuanXianEntry currentyData;

    private string cd_time_text = string.Empty;
    private long startTicks;
    /// <summary>
    /// Stops both Update's refreshes and onOkBtnClick until it turns true.
    /// </summary>
    private bool cdFinish = false;
    public static G_FututaContinuePanelManager getInstance(){
        if(null == instance){
            GameObject indecatorObj = (GameObject)Instantiate(Resources.Load("Prefabs/UI/FuTuTa/fututaContinuePanel"));
            indecatorObj.transform.parent = G_PanelRoot.instance.promptRoot;
            indecatorObj.transform.localScale = Vector3.one;
            indecatorObj.transform.localPosition = hidePos;

            instance = indecatorObj.GetComponent<G_FututaContinuePanelManager>();
        }

        return instance;
    }

    public void show(DuanXianEntry data){
        currentyData = data;
        // The cooldown counts from when the panel opens, using local wall-clock ticks.
        startTicks = System.DateTime.Now.Ticks;
        cdFinish = false;
        refreshCDInfo(true);
        transform.localPosition = showPos;
        Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
    }

    void refreshCDInfo(bool isInit){
        // getDuanXianTime is in milliseconds. For example, 90000 ms opened 30 s ago leaves 60 s,
        // shown as ">1" minute.
        int cdTime = (int)((System.DateTime.Now.Ticks-startTicks)/System.TimeSpan.TicksPerSecond);
        // At zero or below, the else branch unlocks the button on the same call.
        int leftTime = currentyData.getDuanXianTime()/1000-cdTime;
        if(leftTime>0)
        {
            cd_time_text = string.Empty;
            if(leftTime<60)
            {
                cd_time_text = leftTime+Z_Tools.ui_chars_get("miao");
            }else if(leftTime<3600)
            {
                cd_time_text = ">"+(leftTime/60)+Z_Tools.ui_chars_get("fen");
            }else if(leftTime<24*3600)
            {
                // For example, 7300 s gives ">2" hours, and 86400 s or more is capped at ">24"
                // hours.
                cd_time_text = ">"+(leftTime/3600)+Z_Tools.ui_chars_get("baoguo_shi");
            }else{
                cd_time_text = ">24"+Z_Tools.ui_chars_get("baoguo_shi");
            }

            okBtnLabel.text = Z_Tools.ui_chars_get("queren").Replace("XXX"," ")+cd_time_text;
            // The gray style is applied only on the first call; later ticks just update the text.
            if(isInit){
                okBtnBg.color = cdColor;
                okBtnLabel.color = cdColor;
                okBtnLabel.effectColor = cdColor;
            }
        }
        else
        {
            // Once this is set, Update no longer calls this method, so the normal style is applied
            // once.
            cdFinish = true;
            okBtnLabel.text = Z_Tools.ui_chars_get("queren").Replace("XXX","     ");
            okBtnBg.color = normaoBgColor;
            okBtnLabel.color = normalLabelColor;
            okBtnLabel.effectColor = Color.black;
        }
    }

    public void hide(){
        Z_Hall_MonoManager.Instance.ClearHideActionList(hide);   
        transform.localPosition = hidePos;
        Destroy(gameObject);
    }

    void Update(){
        // Refreshes the countdown about once a second instead of every frame.
        if(currentFrame<1f){
            currentFrame += Time.deltaTime;
            return;
        }else{
            currentFrame = 0f;
        }

        if(null != currentyData){
            if(!cdFinish){
                refreshCDInfo(false);
            }
        }
    }

    private void executeGiveUp(){
        hide();
		// Control must be back on before show, because show returns at once while actor control is
		// off.
		Const.setGameActorControl(true);
		G_FuTuTaPanelManager.getInstance().show();
    }

    public void onOkBtnClick(){
        if(!cdFinish){
            return;
        }
        G_GameDataCentre.isFututa = true;
        G_GameDataCentre.isContinueFututa = true;
        G_GameDataCentre.currentFututaType = currentyData.getType();
        G_GameDataCentre.fututaContinueHp = currentyData.getHp();
        G_GameDataCentre.fututaContinueMp = currentyData.getMp();
        // Maps the saved level and district to a district count for the resumed run.
        G_GameDataCentre.currentDistrictCount = G_GameDataCentre.getLayerForLevelIDAndDistrictID(currentyData.getLevelID(),currentyData.getDistrictID());
        // The last digit of the type is the difficulty, so 12 gives layer 2.
        int layer = currentyData.getType()%10;
        BattleZoneManager.getInstants().playerJoinBattle(0,currentyData.getLevelID(),currentyData.getDistrictID(),string.Empty, layer, 0, 0);				
        hide();
    }

    public void onGiveUpClick(){
        // executeGiveUp runs only if the player confirms the dialog.
        C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shifoufangqizhiqiantiaozhan"),executeGiveUp,null,string.Empty,string.Empty,true);
    }

    public void onCancelClick(){
        hide();
		// Turns control back on without opening the tower selection panel.
		Const.setGameActorControl(true);
    }
}
