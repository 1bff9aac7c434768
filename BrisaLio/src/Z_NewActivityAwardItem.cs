/*
 * Shows one activity condition row. Init looks up the condition template by the info's condition
 * ID, sets the description and the button sprites from the bonus state, then calls
 * UpdateJiangLiItem. UpdateJiangLiItem fills the reward slots from the template's bonus string.
 * GetBtnClick asks ActivityMessageSender to give the bonus using the stored template.
 */
using UnityEngine;
using System.Collections;

public class Z_NewActivityAwardItem : MonoBehaviour {
		public UILabel rank_label;						//活动的等级或者活动的指数。 IndexTemp等级 20 - 170
		
		public UISprite btn_bg_sp;
		public UISprite btn_wz_sp;						//这个按钮只能看着用， 需要不同的显示状态下会有不同的提示

		public Transform jiangli_item_parent;			//物品的可以领取奖励的地方
		public GameObject ActivityOnlyItem;				//显示物品的奖品（限定数量



		private ActivityConditionInfo ac_info;		//活动条件数据
		private ActivityConditionTemplate data;

		void Start () 
		{
		}

		//初始化界面。
		public void Init(ActivityConditionInfo ac_info)
		{
				this.ac_info = ac_info;
				data = ActivityConditionTemplateControl.getInstants ().GetDataByID (ac_info.getConditionId ());

				//设置等级的描述， 达到 和进入
				rank_label.text = data.getDesc();

				//设置背景，和领奖的状态
				if(ac_info.getBonuStutes() == 0)	//领取奖励
				{
						// States 0 and 2 share this background sprite, and states 0 and 1 share
						// the text sprite. Any other state leaves the sprites as they were.
						btn_bg_sp.spriteName = "new_ui_btn_bgA_03";				//id
						btn_wz_sp.spriteName = "wz_lingqu";			//领取
						btn_wz_sp.transform.localScale = new Vector3(60,28,1);
				}
				else if(ac_info.getBonuStutes() == 1)	//达成条件  灰色的进行领取。
				{
						btn_bg_sp.spriteName = "new_ui_btn_bgA_01";
						btn_wz_sp.spriteName = "wz_lingqu";
						btn_wz_sp.transform.localScale = new Vector3(60,28,1);
				}
				else if(ac_info.getBonuStutes() == 2)//已经领取
				{
						btn_bg_sp.spriteName = "new_ui_btn_bgA_03";
						btn_wz_sp.spriteName = "wz_yilingqu";
						btn_wz_sp.transform.localScale = new Vector3(80,28,1);
				}
				UpdateJiangLiItem();
		}

		public void UpdateJiangLiItem()
		{
				// The bonus string holds ':'-separated entries, each parsed into an int array
				// whose first value is the goods ID and second the count. The list stores them
				// flat as id, count pairs.
				string[] jiangli_str=data.getBonus().Split(':');
				ArrayList jiangli_list=new ArrayList();
				for (int index=0;index<jiangli_str.Length;index++) 
				{
						int[] jiangli_int=Z_Tools.SplitStringToIntArray(jiangli_str[index]);
						int basicId=jiangli_int[0];
						int num=jiangli_int[1];
						jiangli_list.Add(basicId);
						jiangli_list.Add(num);
				}
				
				// When the child count differs from the entry count, every child is hidden first,
				// so children beyond the new count stay hidden.
				if(jiangli_item_parent.transform.childCount != jiangli_list.Count / 2){
						for(int loop = 0; loop < jiangli_item_parent.transform.childCount; loop ++){
								jiangli_item_parent.transform.GetChild(loop).gameObject.SetActive(false);
						}
				}
				int tempLoop = 0;
				for (int index=0;index<jiangli_list.Count;index+=2) 
				{
						// Children are named by the pair index, which steps by 2, so three entries
						// use ActivityOnlyItem0, ActivityOnlyItem2 and ActivityOnlyItem4. Each is
						// reused when found and instantiated otherwise.
						Transform tempTrans = jiangli_item_parent.transform.FindChild("ActivityOnlyItem" + index);
						//如果没有就实例化~
						if(tempTrans == null){
								GameObject gameObj = (GameObject)GameObject.Instantiate(ActivityOnlyItem);
								tempTrans = gameObj.transform;
						}

						tempTrans.gameObject.SetActive(true);
						tempTrans.parent = jiangli_item_parent;
						tempTrans.name = "ActivityOnlyItem" + index;
						// Slots are spaced 60 apart from x -69, so the third slot lands at 51.
						tempTrans.localPosition = new Vector3(-69 + tempLoop * 60,0,0);
						tempTrans.localScale = Vector3.one;	
						
						Z_OnlyItem tempOnliItem=tempTrans.GetComponent<Z_OnlyItem>();
						int goodsID_int=(int)jiangli_list[index];
						int goodsNum=(int)jiangli_list[index+1];
						itemObject itemObj=new itemObject();
						itemObj.NewItemObject(goodsID_int);
						tempOnliItem.Init(itemObj,goodsNum,false);

						tempLoop ++;
				}
		}

		//领奖机制
		private void GetBtnClick()
		{
			//判定是否完成
			if(ac_info.getBonuStutes() == 1)		//达到条件
			{
				// Sent only for bonus state 1; the template supplies both the activity ID and the
				// condition ID.
				ActivityMessageSender.Instance().giveBonus(data.getActivityId(),data.getConditionId());	//等级是条件ID
			}
        }
}
