/*
 * Holds one skill action's parsed frame data together with its runtime flags and collider
 * counters. Init turns the data record's frame strings into int lists and derives the collider
 * timing. ResetAct clears the runtime state between uses and keeps the parsed data.
 */
using UnityEngine;
using System.Collections;

public class Z_Skill_Act{
	public Z_Skill_act_data_Info data=null;
	public bool isAct = false;
    public bool isStart = false;
	public bool isEnd = false;
	public float collider_time = 0;
	public int collider_count = 0;
	public float collider_pertime = 0;
    public int collider_max_count = 0;
    public ArrayList frame_id_list = new ArrayList();
    public ArrayList frame_action_list = new ArrayList();
    public ArrayList frame_params_list = new ArrayList();
    public Vector3 pos=Vector3.zero;
    public Vector3 size=Vector3.one;
	public string ani_name = string.Empty;
	private ArrayList show_collider_frame_list = new ArrayList();
	public int current_skill_lv = 1;//技能等级
    public int need_zhuanzhi_num = 999;

    public void Init(Z_Skill_act_data_Info m_data)
    {
		data = m_data;
        need_zhuanzhi_num = data.getTupo();

        frame_id_list = Z_Tools.createIntListFromString(data.getFrame_id());
        frame_action_list = Z_Tools.createIntListFromString(data.getFrame_action());
        // Parameters are parsed only when the first action is not a ray collider type; otherwise
        // frame_params_list keeps its current contents. frame_action_list needs at least one
        // element.
        if ((int)frame_action_list[0] != (int)SkillActionType.ACT_COLLIDER_RAY
            && (int)frame_action_list[0] != (int)SkillActionType.ACT_COLLIDER_RAY_SEQUENCE)
        {
            frame_params_list = Z_Tools.createIntListFromString(data.getFrame_params());
        }

		foreach(int action in frame_action_list)
		{

			if(action == (int)SkillActionType.CHECK_COLLIDER)
			{
				show_collider_frame_list.Clear();
                // The third parameter is in milliseconds, so 250 gives a collider interval of 0.25
                // seconds. The fourth parameter is the maximum hit count.
                collider_pertime = (int)frame_params_list[2] / 1000f;
				collider_max_count = (int)frame_params_list[3];

                int show_frame1 = (int)frame_id_list[0];
                int show_frame2 = (int)frame_id_list[1];
                int i = show_frame1;
                if ((int)frame_params_list[2] == 0)
                {
                    Z_Tools.DebugLogError("skill act id :" + data.getID() + " 1 frame_params_list[2] == 0");
                }

                // Only the first frame id is recorded as the show frame, and the list is cleared
                // first, so with several CHECK_COLLIDER actions the last one sets the values.
                show_collider_frame_list.Add(i);
			}
		}
    }

	public void ResetAct()
	{
		isAct = false;
        isEnd = false;
        isStart = false;

		collider_time = 0;
		collider_count = 0;
	}

	public ArrayList GetColliderShowFrameList(){
		return show_collider_frame_list;
	}
    
}
