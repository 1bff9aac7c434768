/*
 * Builds activity requests as SFSObjects whose int "method" is one of four codes, adding the
 * activity id and condition index where needed. Each request is queued through ServerSendList
 * under one handler name. The class is a lazily created singleton. The list and reward requests
 * also show the wait dialog, which ActivityMessageHandler hides when any reply arrives.
 */
using Sfs2X.Entities.Data;

public class ActivityMessageSender
    {

        //活动面板
        private const int ACTIVITY_PANEL_INFO = 1001;

        //活动奖励领取
        private const int ACTIVITY_GIVE_BONUS = 1002;

        //活动列表
        private const int ACTIVITY_PANEL_LIST = 1003;

        //单活动奖励领取次数
        private const int ACTIVITY_ALLOW_NUMBER = 1004;

        //活动ID
        private const string ACTIVITY_ID = "A_ID";

        //索引
        private const string INDEX = "I";

        /// <summary>
        /// Passed as the first argument to addANewMessage for every request built here.
        /// </summary>
        private const string HANDLER = "ActivityMessageHandler";

		
		 private static ActivityMessageSender instance;

        public static ActivityMessageSender Instance()
		{
		    if (instance == null)
		    {
		        instance = new ActivityMessageSender();
		    }
		
		    return instance;
		}
		

		//活动面板列表
		 public  void activityListPanel()
		{
            Z_Player_Manager mInstants = Z_Player_Manager.getInstants();
            SFSObject result = new SFSObject();
            result.PutInt("method", ACTIVITY_PANEL_LIST);

            ServerSendList.getInstants().addANewMessage(HANDLER, result);
            C_WaiteControl.ShowDialog();
		}
		
		//领奖
		 public  void giveBonus(int activityId, int conditionId)
		{
            SFSObject result = new SFSObject();
            result.PutInt("method", ACTIVITY_GIVE_BONUS);

            result.PutInt(ACTIVITY_ID, activityId);

            // The condition id is sent under the index key "I"; there is no separate condition
            // key.
            result.PutInt(INDEX, conditionId);
            ServerSendList.getInstants().addANewMessage(HANDLER, result);
            C_WaiteControl.ShowDialog();
		}
		
		//活动面板
         public void activityPanel(int activityId)
		{
            Z_Player_Manager mInstants = Z_Player_Manager.getInstants();
            SFSObject result = new SFSObject();
            result.PutInt("method", ACTIVITY_PANEL_INFO);

            result.PutInt(ACTIVITY_ID, activityId);
            // No wait dialog is shown here or in giveBonuAllowNumber, unlike the list and bonus
            // requests.
            ServerSendList.getInstants().addANewMessage(HANDLER, result);
		}
		
		//可领取奖励次数
		 public  void giveBonuAllowNumber()
		{
            Z_Player_Manager mInstants = Z_Player_Manager.getInstants();
            SFSObject result = new SFSObject();
            result.PutInt("method", ACTIVITY_ALLOW_NUMBER);

            ServerSendList.getInstants().addANewMessage(HANDLER, result);
		}
		
	}
