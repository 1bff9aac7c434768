/*
 * Moves each skill button to one of three position tables, chosen once at Start by screen shape;
 * each table needs at least as many entries as skill_trans.
 */
using UnityEngine;

//根据手机屏幕比例，做顶尖级的适配
public class Z_FightUI_SkillPos : MonoBehaviour {

	public Transform[] skill_trans;
	public Vector3[] skill_pos43;
	public Vector3[] skill_pos32;
	public Vector3[] skill_pos169;

	// Use this for initialization
	void Start () {

		//计算屏幕比例
		int per_int = (int) ((float)Screen.height / (float)Screen.width * 100);
        if (per_int > 70 && per_int <= 75)//1.3333333333333
        {//4:3(1.33),依照1080p设计
            SetSkillPos(skill_pos43);
        }
        else if (per_int > 58 && per_int <= 70)//1.6
        {//低16:10(1.6),iphone(20:13),ipad(4:3)
            SetSkillPos(skill_pos32);
        }
        else//1.777
        {//高16:10(HTC new one),16:9(1.78标准)
            SetSkillPos(skill_pos169);
        }
    }

	public void SetSkillPos(Vector3[] poses)
	{
		for (int i=0; i<skill_trans.Length; i++)
		{
			skill_trans[i].localPosition = poses[i];
		}
	}

}
