/*
 * Shows one task line. Init writes the task description with a number prefix such as "2.".
 * UpdateLabel rewrites it without that prefix, using the local player's hit count as progress when
 * a main player exists, else 0.
 */
using UnityEngine;

//快速组队进入llc副本，显示任务界面
public class Z_FightUI_TaskLabel : MonoBehaviour {

	public UILabel task_des_label;//任务描述
	private string label_str;
	private Z_Task task;//任务数据
	private Z_Collider_Manager colliderManager;

	// Use this for initialization
	void Start () {
	
	}

	public void Init(Z_Task m_task, int index)
	{
		task = m_task;
		label_str = index + "." + Z_Task.GetTaskDes(task, 0);
		task_des_label.text = label_str;
	}

	public void UpdateLabel()
	{
		//按怪物死亡数量来计算任务剩余数量
        label_str = Z_Task.GetTaskDes(task, 0);
        if (G_GameDataCentre.mainPlayer != null)
        {
            int current_num = Z_Player_Manager.getInstants().actor_control.colliderBox.count_my_hitted_num;
            label_str = Z_Task.GetTaskDes(task, current_num);
        }
        task_des_label.text = label_str;
        
	}
}
