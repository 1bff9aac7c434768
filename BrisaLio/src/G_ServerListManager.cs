/*
 * Builds one scrolling column of server rows, each a background and an item stacked at the same
 * height, and moves a selection marker onto a chosen row. updateList replaces all rows from a list
 * of Zone objects. bgList and itemList stay index-aligned with that list, and changeSelect and
 * updateRoleNum rely on this.
 */
using UnityEngine;
using System.Collections;
public class G_ServerListManager : MonoBehaviour {

	public G_ServerPanelManager serverPanelManager;
	public UIDraggablePanel dragPanel;

	public Transform iconSelect;

	public GameObject itemBgPrefab;
	public GameObject itemPrefab;

	private Vector3 bgFirstPosition= new Vector3(0, 150, 0);
	private Vector3 itemFirstPosition = new Vector3(0, 150, - 5);
	/// <summary>
	/// Row i sits at y = 150 + i * increment, so row 3 is at 60; items sit 5 units nearer than
	/// their backgrounds on z.
	/// </summary>
	private float increment = -30;

	private ArrayList bgList = new ArrayList();
	private ArrayList itemList = new ArrayList();

	
	public void Start() {
		cancelSelect();
	}

	public void updateList(ArrayList dataList) {
		// Rows made by an earlier call are destroyed before the lists are cleared.
		foreach (G_ServerBgItem oldBg in bgList) { Destroy(oldBg.gameObject); }
		foreach (G_ServerItem oldItem in itemList) { Destroy(oldItem.gameObject); }
		bgList.Clear();
		itemList.Clear();
		int length = dataList.Count;
		for (int i =0; i < length; i ++) {
			
			G_ServerBgItem bgItem = (Instantiate(itemBgPrefab) as GameObject).GetComponent<G_ServerBgItem>();
			G_ServerItem item = (Instantiate(itemPrefab) as GameObject).GetComponent<G_ServerItem>();

			bgItem.transform.parent = transform;
			item.transform.parent = transform;

			bgItem.transform.localPosition = new Vector3(bgFirstPosition.x, bgFirstPosition.y + i * increment, bgFirstPosition.z);
			item.transform.localPosition = new Vector3(itemFirstPosition.x, itemFirstPosition.y + i * increment, itemFirstPosition.z);

			bgItem.transform.localScale = Vector3.one;
			item.transform.localScale = Vector3.one;

			bgItem.init(i);
			// The data list must hold Zone objects; the index passed on lets a click report its
			// row.
			item.init(serverPanelManager, (Zone)dataList[i], dragPanel, i);

			bgList.Add(bgItem);
			itemList.Add(item);
		}
	}

	public void updateRoleNum(string zoneId) {
		int length = itemList.Count;
		for (int i= 0; i < length; i ++) {
			G_ServerItem item = (G_ServerItem)itemList[i];
			// Only the first row whose zone id matches is refreshed.
			if (zoneId.Equals(item.getServerData().getId())) {
				item.refreshRoleNum();
				break;
			}
		}
	}

	/// <summary>
	/// 设置选中标识
	/// </summary>
	public void changeSelect(int index) {
		iconSelect.gameObject.SetActive(true);
		Vector3 temp = iconSelect.localPosition;
		// index must be a row from the last updateList; the marker keeps its x and z and takes
		// that row's y.
		iconSelect.localPosition = new Vector3(temp.x, (bgList[index] as G_ServerBgItem).transform.localPosition.y, temp.z);
	}

	/// <summary>
	/// 取消选中状态
	/// </summary>
	public void cancelSelect() {
		//不需要默认选中
		iconSelect.gameObject.SetActive(false);
	}
}
