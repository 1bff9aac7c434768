/*
 * Dispatches activity replies on the string in their "method" key. It decodes lists and single
 * activities into ActivityInfo, applies changed items to the player's package, and sets static
 * flags on Z_NewActivityManager. It is a lazily created singleton reached through INSTANCE. The
 * current list lives in the public activitys field, which a single-activity reply updates in
 * place. A method name not in the switch is looked up by reflection on this class and invoked with
 * no arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;

using Sfs2X.Entities.Data;

public class ActivityMessageHandler
    {
		
		 private  static ActivityMessageHandler instance = null;
	
		 //消费次数表
		 private static Dictionary<string, int> ja = null;
	
		 public  List<ActivityInfo> activitys; 
	
		
		 public static ActivityMessageHandler INSTANCE
		{
			get 
			{
				if(instance == null)
				{
					instance = new ActivityMessageHandler();
				}
				return instance; 	
			}
		}
		
	
		
		public void ActivityTransition(ISFSObject rs)
		{
		    // The wait dialog is hidden before the method key is checked, so it also closes for
		    // replies with no method or an unknown one.
		    C_WaiteControl.HideDialog();
			if (rs.ContainsKey("method"))
			{
				string method = rs.GetUtfString("method");

				switch (method)
				{
					case "sendActivityList":
						int indexList = 0;
						ISFSArray listISFS = rs.GetSFSArray("list");
						List<ActivityInfo> listTemp = new List<ActivityInfo>();
						// The "list" array starts with an activity count, and each
						// ActivityInfo.GetData call moves indexList past that activity's own
						// entries.
						int countList = listISFS.GetInt(indexList++);
						for (int i = 0; i < countList; i++)
						{
							ActivityInfo tempActivityInfo = new ActivityInfo();
							indexList = tempActivityInfo.GetData(listISFS, indexList);
							listTemp.Add(tempActivityInfo);

						}

						ActivityPanelList(listTemp);

						break;

					case "sendActivity":
						ISFSArray activity = rs.GetSFSArray("bean");
						ActivityInfo tempActivity = new ActivityInfo();
						tempActivity.GetData(activity, 0);
					
						activityPanelInfo(tempActivity);

						break;

					case "giveBonus":

						giveBonus();

						break;

					case "sendErrorMessage":
						string errorMsg = rs.GetUtfString("errorMessage");
						errorMessage(errorMsg);
						break;

					case "sendChangeList":

						int indexItems = 0;

						ISFSArray items = rs.GetSFSArray("list");

						int cou = items.GetInt(indexItems++);

						for (int i = 0; i < cou; i++)
						{
							itemObject temp = new itemObject();
							indexItems = temp.GetData(items, indexItems);

                            Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(temp, Z_Player_Manager.getInstants(), true);
						}

						break;
					case "sendAllowBonuNumber":

						int number = rs.GetInt("number");

						allowBonuNumber(number);

						break;

					default:

						Type type = this.GetType();

						// GetMethod(string) only finds public methods. Invoke passes an empty
						// argument array, so only a parameterless method can be called this way
						// without an exception.
						MethodInfo method1 = type.GetMethod(method);
						if (method1 != null)
						{
							method1.Invoke(this, new object[] { });
						}

						break;
				}
			}
		}
		
		
		
		 public void ActivityPanelList(List<ActivityInfo> activitys)
		 {
			 this.activitys = activitys;

             Z_NewActivityManager.isUpdateToShow = true;

             Z_NewActivityManager.UpdateToShow_ID = 1;
		 }

		 public void giveBonus()
		 {
		
		 }
		
		 public void errorMessage(string msg)
		 {
		 }

		 public void allowBonuNumber(int number)
		 {
			
		 }

		 public void activityPanelInfo(ActivityInfo activity)
		 {
             ChangeActivityInfo(activity);

             Z_NewActivityManager.isUpdateToShow = true;

             Z_NewActivityManager.UpdateToShow_ID = -1;
		 }

        public void ChangeActivityInfo(ActivityInfo activity)
        {
            // Every entry whose id matches is replaced; nothing is added when no id matches.
            // activitys must already hold a list from a sendActivityList reply, since its Count is
            // read here.
            for (int i = 0; i < activitys.Count; i++)
            {
                if (activitys[i].getActivityId() == activity.getActivityId())
                {
                    activitys[i] = activity;
                }
            }
        }
	}
