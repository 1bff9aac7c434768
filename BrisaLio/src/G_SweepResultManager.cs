/*
 * Builds one sweep result entry: a header naming the run, plus two reward icons for gold and
 * experience. init labels the entry with index + 1 and links the entry and each icon to the shared
 * scroll panel, so that dragging any of them scrolls the list. It then creates the two icons side
 * by side and fills them.
 */
using System;
using UnityEngine;

public class G_SweepResultManager : MonoBehaviour
{
    private G_ItemAwardManager[] itemAwardList;

    private float firstPosX = -70f;

    private float posY = -48f;

    private float posZ = -10f;

    /// <summary>
    /// Icons are placed at x = firstPosX + i * increment, which gives -70 and 10.
    /// </summary>
    private float increment = 80f;

    public GameObject itemAwardPrefab;

    public UILabel sweepState;

    public UIDragPanelContents dragContents;

    public void init(int index, int exp, int gold, UIDraggablePanel dragPanel)
    {
        this.sweepState.text = string.Concat(new object[]
            {
                Z_Tools.ui_chars_get("di"),
                index + 1,
                Z_Tools.ui_chars_get("ci"),
                Z_Tools.ui_chars_get("saodang"),
                Z_Tools.ui_chars_get("chenggong")
            });
        this.dragContents.draggablePanel = dragPanel;
        this.itemAwardList = new G_ItemAwardManager[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(this.itemAwardPrefab) as GameObject;
            gameObject.transform.parent = base.transform;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localPosition = new Vector3(this.firstPosX + (float)i * this.increment, this.posY, this.posZ);
            UIDragPanelContents uIDragPanelContents = gameObject.AddComponent<UIDragPanelContents>();
            uIDragPanelContents.draggablePanel = dragPanel;
            BoxCollider component = gameObject.GetComponent<BoxCollider>();
            component.center = Vector3.zero;
            // Each icon gets a 50 by 50 collider centred on it so that drags starting on the icon
            // reach the scroll panel.
            component.size = new Vector3(50f, 50f, 0f);
            this.itemAwardList[i] = gameObject.GetComponent<G_ItemAwardManager>();
        }
        // Slot 0 is given the gold amount and slot 1 the experience amount.
        this.itemAwardList[0].refresh("0", gold, true, 2, false, false, 0f, 0f, G_ItemAwardManager.ItemType.normal, null);
        this.itemAwardList[1].refresh("2", exp, true, 2, false, false, 0f, 0f, G_ItemAwardManager.ItemType.normal, null);
    }
}
