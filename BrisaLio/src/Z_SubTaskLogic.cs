/*
 * A single task row shows its task's name and forwards clicks to both task selection managers. It
 * turns on its highlight sprites when its task is the selected one.
 */
using UnityEngine;
public class Z_SubTaskLogic:MonoBehaviour
{
	[HideInInspector]
	public Z_Task task;
	public UILabel label;
	public UISprite m_select;
	public UISprite m_jiantou;
	[HideInInspector]
	public UIDragPanelContents dragPanelC = null;
	void Start()
	{
		label.text = task.task_name;
	}
	/*
*****使用场合，TASK数据发生骚动时，比如一个任务完成进入一个新的任务，原来该物体的
****任务数据被新任务数据入侵。保持内容数据一致
*/
	public void UpdateData(Z_Task task1)
	{
		task = task1;
		label.text = task.task_name;
	}
	/*
****主动设置面板对象，这是UI上限制了他必须通过这个进行拖动操作面板
*/
	public void SetDragPanel(UIDraggablePanel panel)
	{   dragPanelC = this.GetComponent<UIDragPanelContents>(); 
		
		// Hooks the row into the scroll panel, so dragging on the row scrolls the list.
		dragPanelC.draggablePanel = panel;
	}
	void OnClick()
	{
		Z_CurrentTaskManager.SetTaskSelected(task);
		C_ShiJieManager.SetTaskSelected(task);
	}
	public void Settaskbg(int taskid)
	{
		// Both sprites toggle together, and a row with no task is never highlighted.
		if(task != null && task.task_data.getID() == taskid)
		{
			m_select.enabled = true;
			m_jiantou.enabled = true;
		}else
		{
			m_select.enabled = false;
			m_jiantou.enabled = false;
		}
	}
}
