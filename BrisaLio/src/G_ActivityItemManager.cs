/*
 * One entry in the activity list. init stores the data and owning panel, shows the name and starts
 * the entry unselected. It then shows the number tip for the activity id. A click plays a sound
 * and asks the panel to switch to this entry, and the panel uses changeSelectState to swap the
 * backgrounds.
 */
using UnityEngine;

public class G_ActivityItemManager : MonoBehaviour
{
    private G_ActivityPanelManager activityPanelManager;
    private Activity_Data activityData;
    public GameObject selectBg;
    public GameObject normalBg;
    public GameObject newIcon;
    public UILabel activityName;
    public G_NumberTipsPanelManager numberTips;
    public UIDragPanelContents dragPanelContents;

    Vector3 labelNormalPos = new Vector3(11, 0, -10);
    Vector3 labelSelectPos = new Vector3(2, 0, -10);

    Vector3 newIconNormalPos = new Vector3(-54, 0, 0);
    Vector3 newIconSelectPos = new Vector3(-54, 0, 0);

    Vector3 numberTipsNormalPos = new Vector3(-43, -6, -20);
    Vector3 numberTipsSelectPos = new Vector3(-60, -6, -20);

    public void init(Activity_Data activityData, UIDraggablePanel dragPanel, G_ActivityPanelManager activityPanelManager)
    {
        this.activityData = activityData;
        this.activityPanelManager = activityPanelManager;
        dragPanelContents.draggablePanel = dragPanel;
        activityName.text = activityData.getDescribe1();
        changeSelectState(false);
        refreshNumberTips();
    }

    public void refreshNumberTips()
    {
        numberTips.isNeedTanHaoAni = false;
        // The count comes from G_GameDataCentre by activity id, with the exclamation animation
        // turned off first.
        numberTips.refreshNumber(G_GameDataCentre.getAcitityNumberTipsByID(activityData.getActivityid()), true);
    }

    public void changeSelectState(bool isSelect)
    {
        // Exactly one of the two backgrounds is visible.
        selectBg.SetActive(isSelect);
        normalBg.SetActive(!isSelect);
    }

    public Activity_Data getData()
    {
        return this.activityData;
    }

    void OnDestroy()
    {
        this.activityPanelManager = null;
    }

    void OnClick()
    {
        G_MusicManager.playEffectMusic("UI01");
        // The panel handles the switch; init must have run so the panel reference is set.
        this.activityPanelManager.changeActivity(this);
    }
}
