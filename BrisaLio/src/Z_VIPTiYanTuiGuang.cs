/*
 * Lazily builds a single VIP promotion panel from a prefab and fills it with level-2 VIP figures
 * and the amount still to be charged. It can close itself and jump to the store's recharge page.
 * Both hide and OnDestroy clear the static instance, so the next getInstance call builds a fresh
 * panel.
 */
using System;
using UnityEngine;

public class Z_VIPTiYanTuiGuang : MonoBehaviour
{
		private static Z_VIPTiYanTuiGuang instance;

		public UILabel[] labels;

		public Z_VipNew_VipExp vip_exp;

		public static Z_VIPTiYanTuiGuang getInstance()
		{
			if (null == Z_VIPTiYanTuiGuang.instance)
			{
				GameObject panelObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/TeQuanTuiGuang")) as GameObject;
				Z_VIPTiYanTuiGuang.instance = panelObject.GetComponent<Z_VIPTiYanTuiGuang>();
			}
			return Z_VIPTiYanTuiGuang.instance;
		}

		private void OnDestroy()
		{
			if (this == Z_VIPTiYanTuiGuang.instance)
			{
				Z_VIPTiYanTuiGuang.instance = null;
			}
		}

		private void Start()
		{
		}

		public void show()
		{
			base.transform.parent = G_PanelRoot.instance.promptRoot;
			base.transform.localPosition = new Vector3(0f, 0f, -200f);
			base.transform.localScale = Vector3.one;
			Vip vipByVipNum = VipControl.getInstance().getVipByVipNum(2);
			this.labels[0].text = vipByVipNum.getFunction3() + string.Empty;
			this.labels[1].text = vipByVipNum.getVipjiangjin() + string.Empty;
			this.labels[2].text = "-50%";
			this.labels[3].text = vipByVipNum.getFunction14() + "%";
			// The remaining charge is the level-2 threshold minus the player's total charged; for
			// example, 100 − 30 = 70.
			int needRMBNum = vipByVipNum.getVipmoney() - Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB();
			vip_exp.SetNeedRMBNum(needRMBNum);
		}

		public void hide()
		{
			Z_VIPTiYanTuiGuang.instance.gameObject.SetActive(false);
			UnityEngine.Object.Destroy(Z_VIPTiYanTuiGuang.instance.gameObject);
			Z_VIPTiYanTuiGuang.instance = null;
		}

		public void GotoStoreChongZhi()
		{
			this.hide();
			if (Z_Hall_MonoManager.Instance != null)
			{
				Z_Hall_MonoManager.Instance.hideAllAction();
				// The page state is set before ShangCheng, so it is already in place when the
				// store opens.
				Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
				Z_Hall_MonoManager.Instance.ShangCheng();
			}
		}
}
